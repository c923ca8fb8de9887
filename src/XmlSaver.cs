/*
 * Converts objects to indented UTF-8 XML text with XmlSerializer and back, and separately writes
 * or reads that text as whole files. A save is SerializeObject then CreateXML, and a load is
 * LoadXML then DeserializeObject.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Reads and writes the save as plain UTF-8 XML.
/// </summary>
public class XmlSaver {

	public string SerializeObject (object pObject, System.Type ty) {
		XmlSerializer xs = new XmlSerializer(ty);
		MemoryStream memoryStream = new MemoryStream();
		XmlWriterSettings settings = new XmlWriterSettings();
		// false means no byte-order mark is written, so the returned string does not start with
		// one.
		settings.Encoding = new UTF8Encoding(false);
		settings.Indent = true;
		XmlWriter xmlWriter = XmlWriter.Create(memoryStream, settings);
		xs.Serialize(xmlWriter, pObject);
		// Closing flushes the writer into the stream. Reading the stream before this could give
		// truncated XML.
		xmlWriter.Close();
		return Encoding.UTF8.GetString(memoryStream.ToArray());
	}

	public object DeserializeObject (string pXmlizedString, System.Type ty) {
		XmlSerializer xs = new XmlSerializer(ty);
		MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(pXmlizedString));
		return xs.Deserialize(memoryStream);
	}

	public void CreateXML (string fileName, string thisData) {
		// The folder is made when missing.
		Directory.CreateDirectory(Path.GetDirectoryName(fileName));
		File.WriteAllText(fileName, thisData, new UTF8Encoding(false));
	}

	public string LoadXML (string fileName) {
		return File.ReadAllText(fileName, Encoding.UTF8);
	}

	public bool hasFile (string fileName) {
		return File.Exists(fileName);
	}
}
