/*
 * Spawns enemies near the player from an object pool on a fixed interval, and spawns one boss at
 * double scale once a static boss signal is raised. Awake reads the level and the endless flag
 * from the GameDataManager. Start finds the player and the pool and picks the interval from the
 * level. Update then runs the schedule, calling SpawnEnemy or SpawnBoss, and both route to a
 * per-level picker (or, for regular endless spawns, the endless picker). The picker draws a random
 * type, asks GamePool for an instance at the player's x plus an offset, and sends it ResetStatus.
 * zombieCount rises with each spawn and falls only through RemoveEnemy, which caps the schedule,
 * and the chronosphere flag holds spawning back while it is set.
 */
using UnityEngine;

public class GameLogic : MonoBehaviour
{
    [HideInInspector]
    public Transform playerTransform;
    [HideInInspector]
    public bool isPause;
    /// <summary>
    /// When set, Start returns before the level interval table and Update returns on every frame,
    /// so no enemy and no boss is spawned by this component.
    /// </summary>
    public bool howto;

    /// <summary>
    /// Found in Start on the GameObject named Pool. Each InitializeZombieN call on it returns the
    /// GameObject that the pickers then scale or send ResetStatus.
    /// </summary>
    private GamePool gamePool;
    /// <summary>
    /// Count of spawned enemies not yet removed. It is raised after every SpawnEnemy or SpawnBoss
    /// call that gets past the chronosphere check, and lowered only by RemoveEnemy. Update spawns
    /// only while it is below maxEnemyNumber. Nothing clamps it, so extra RemoveEnemy calls can
    /// take it below zero, which lets more than maxEnemyNumber enemies be scheduled.
    /// </summary>
    private int zombieCount;
    /// <summary>
    /// Written only by EnableChronosphere and DisableChronosphere. While true, SpawnEnemy returns
    /// early and Update leaves the static boss signal pending.
    /// </summary>
    private bool chronosphere;
    /// <summary>
    /// Copied from game data in Awake. When true, Update sets the interval from the player's
    /// distance instead of from level, and regular spawns use ChooseEnemyEndless. A boss still goes
    /// through the level table in SpawnBoss.
    /// </summary>
    private bool isEndLessScene;
    private GameDataManager gameDataManager;
    /// <summary>
    /// Cached in Start from the player object. In endless mode, Update reads its currentDistance on
    /// every frame.
    /// </summary>
    private PlayerController playerController;
    /// <summary>
    /// Upper limit on zombieCount for the regular schedule. It is public and serialized, so a value
    /// set in the Inspector replaces 8. SpawnBoss does not check it.
    /// </summary>
    public int maxEnemyNumber = 8;
    /// <summary>
    /// Overwritten in Awake from game data. It selects the interval in Start and the ChooseZombie
    /// picker in both SpawnEnemy and SpawnBoss. A value below 1 keeps the 3 s interval and matches
    /// no picker branch.
    /// </summary>
    private int level = 1;
    /// <summary>
    /// Seconds between scheduled spawns. It stays 3 unless Start, from the level, or Update, from
    /// the distance in endless mode, picks a shorter band.
    /// </summary>
    private float spawnInterval = 3f;
    /// <summary>
    /// Time.time at which the next scheduled spawn is due. Starting at -10 puts it more than one
    /// interval behind on the first frame, so the catch-up check in Update pulls it up to that
    /// frame at once.
    /// </summary>
    private float nextSpawnTime = -10f;

    /// <summary>
    /// Private, and only ever set to true in Update. From then on the schedule loop still advances
    /// nextSpawnTime but no longer calls SpawnEnemy.
    /// </summary>
    private bool isBossTime;

    /// <summary>
    /// Awake runs before any Start, so level and isEndLessScene are set by the time Start reads
    /// level for the interval table. It needs an object tagged GameDataManager that carries that
    /// component.
    /// </summary>
    private void Awake() {

        GameObject gameDataObject = GameObject.FindWithTag("GameDataManager");
        gameDataManager = gameDataObject.GetComponent<GameDataManager>();
        // Both values come from the GameDataManager's gameData, so the scene itself does not
        // decide the level or the endless mode.
        level = gameDataManager.gameData.level;
        isEndLessScene = gameDataManager.gameData.endLessScene;
    }

    // Use this for initialization
    void Start () {

        // The player and pool lookups come before the howto return, so both references are set
        // even in howto mode.
        this.playerTransform = GameObject.FindWithTag("Player").transform;
        // In endless mode, Update reads currentDistance from this component to choose the interval
        // band.
        this.playerController = playerTransform.GetComponent<PlayerController>();

        // Looked up by object name, not by tag. Renaming the pool object in the scene leaves
        // gamePool unset, and the first spawn then fails.
        GameObject poolObject = GameObject.Find("Pool");
        gamePool = poolObject.GetComponent<GamePool>();

        // Returning here leaves spawnInterval at its default of 3. That does not matter, because
        // Update also returns while howto is set.
        if(howto) {
            return;
        }

        // Endless mode skips this table. Its interval starts at the default 3 and is then set by
        // distance in Update on each frame.
        if(!isEndLessScene) {
            // Level bands: 1-5 give 3 s, 6-20 give 2.2 s, 21-40 give 1.8 s, and 41 or more give
            // 1.5 s. A level of 0 or below matches no branch and keeps 3. For example, level 12
            // falls in 6-20 and spawns every 2.2 s. These bands differ from the picker bands in
            // SpawnEnemy.
            if (level >= 1 && level <= 5)
                spawnInterval = 3f;
            else if (level >= 6 && level <= 20)
                spawnInterval = 2.2f;
            else if (level >= 21 && level <= 40)
                spawnInterval = 1.8f;
            else if (level >= 41)
                spawnInterval = 1.5f;
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Both checks run before anything else, so in howto mode or while paused neither the
        // interval, the schedule nor the boss signal is touched on this frame.
        if (howto || isPause)
            return;

        // Endless mode works out the interval again on every frame from
        // PlayerController.currentDistance. It moves to a shorter band as the distance grows, and
        // back to a longer band if the distance falls.
        if(isEndLessScene) {
            // Bands: up to 150 gives 3 s, above 150 up to 300 gives 2.2 s, above 300 up to 450
            // gives 1.8 s, and above 450 gives 1.5 s. At a distance of 320 the third branch runs
            // and sets 1.8.
            if (playerController.currentDistance <= 150) {
                // The inequality only guards the write. The value is a fixed constant, so
                // comparing floats for exact equality works here.
                if (spawnInterval != 3f) {
                    spawnInterval = 3f;
                }
            }
           else if (playerController.currentDistance > 150 && playerController.currentDistance <= 300) {
                if (spawnInterval != 2.2f) {
                    spawnInterval = 2.2f;
                }
            }
           else if (playerController.currentDistance > 300 && playerController.currentDistance <= 450) {
                if (spawnInterval != 1.8f) {
                    spawnInterval = 1.8f;
                }
            }
           else if (playerController.currentDistance > 450) {
                if (spawnInterval != 1.5f) {
                    spawnInterval = 1.5f;
                }
            }
        }

        // Catch-up step. If the due time has fallen more than one interval behind, it is pulled up
        // to the start of this frame. That happens on the first frame, after a pause, during the
        // first six seconds, and while the enemy cap is reached. Trace with interval 3 at
        // Time.time 20.00, deltaTime 0.02 and nextSpawnTime 5: 20 - 3 = 17 > 5, so nextSpawnTime
        // becomes 19.98.
        if (Time.time - spawnInterval > nextSpawnTime) {
            // Subtracting deltaTime keeps the due time strictly below Time.time, so the loop below
            // fires on this same frame if its other conditions hold. When a slot frees after the
            // cap was reached, a spawn therefore follows on that frame.
            nextSpawnTime = Time.time - Time.deltaTime;
        }

        // After the catch-up step, nextSpawnTime is at least Time.time - spawnInterval as long as
        // a frame is shorter than the interval. One addition of spawnInterval then brings it to
        // Time.time or later, so the loop runs at most once per frame. Continuing the trace: 19.98
        // < 20, so one enemy spawns and the due time moves to 22.98. Nothing spawns until six
        // seconds after the level loads, and the first enemy appears on the first frame after
        // that.
        while (nextSpawnTime < Time.time && Time.timeSinceLevelLoad > 6 && zombieCount < maxEnemyNumber) {
            // During boss time the slot is used up without spawning. Under chronosphere,
            // SpawnEnemy returns early instead. In both cases nextSpawnTime still advances, so the
            // missed spawn is not made up later.
            if (!isBossTime)
                SpawnEnemy();

            // Adding to the previous due time rather than to Time.time keeps the spacing steady.
            // Frame timing does not add drift, because lateness inside one interval is carried
            // into the next due time.
            nextSpawnTime += spawnInterval;
        }

        // isBossShow is static and is read only here, after the pause and howto checks. A signal
        // raised while paused or under chronosphere waits for the first frame without them, and
        // with howto set it is never consumed.
        if(PlayerController.isBossShow && !chronosphere) {
            // The flag is cleared and isBossTime set before SpawnBoss runs, so the signal is
            // handled once.
            PlayerController.isBossShow = false;
            isBossTime = true;
            // A boss skips the six-second wait and the maxEnemyNumber check, but SpawnBoss still
            // adds it to zombieCount. isBossTime is already set, so the regular schedule is halted
            // from the next frame.
            SpawnBoss();
        }

    }

    /// <summary>
    /// Spawns a boss through the same level picker as regular enemies, but passes isBoss true,
    /// which scales the instance to 2 and sends ResetStatus true. It follows level even in endless
    /// mode and never calls ChooseEnemyEndless.
    /// </summary>
    private void SpawnBoss() {
        // Under chronosphere no boss appears; Update keeps the signal until it is off.
        if (chronosphere)
            return;

        // The int overload of Random.Range excludes its maximum, so the offset is 10, 11, 12, 13
        // or 14. It is always positive, so every picker takes its ahead branch for a boss and
        // never its behind table.
        float spawnDistance = Random.Range(10, 15);

        // These are the same level bands SpawnEnemy uses. For example, level 8 falls in 7-10 and
        // calls ChooseZombie7. Its ahead table makes the boss InitializeZombie1 with chance 2/7,
        // InitializeZombie2 with 3/7 and InitializeZombie3 with 2/7.
        if (level == 1) {
            ChooseZombie1(spawnDistance, true);
        }
        else if (level == 2) {
            ChooseZombie2(spawnDistance, true);
        }
        else if (level == 3) {
            ChooseZombie3(spawnDistance, true);
        }
        else if (level == 4 || level == 5) {
            ChooseZombie4(spawnDistance, true);
        }
        else if (level == 6) {
            ChooseZombie6(spawnDistance, true);
        }
        else if (level >= 7 && level <= 10) {
            ChooseZombie7(spawnDistance, true);
        }
        else if (level >= 11 && level <= 15) {
            ChooseZombie11(spawnDistance, true);
        }
        else if (level >= 16 && level <= 20) {
            ChooseZombie16(spawnDistance, true);
        }
        else if (level >= 21 && level <= 25) {
            ChooseZombie21(spawnDistance, true);
        }
        else if (level >= 26 && level <= 30) {
            ChooseZombie26(spawnDistance, true);
        }
        else if (level >= 31 && level <= 45) {
            ChooseZombie31(spawnDistance, true);
        }
        else if (level >= 46) {
            ChooseZombie46(spawnDistance, true);
        }
        // The boss counts toward zombieCount, so it holds one slot of maxEnemyNumber until
        // RemoveEnemy is called for it. That affects regular spawns only if boss time is left.
        zombieCount++;
    }

    /// <summary>
    /// Picks a side and an offset, hands them to the picker for the current mode and level, then
    /// counts the new enemy.
    /// </summary>
    private void SpawnEnemy() {
        // Returning here also skips the zombieCount increment at the end, so the count stays equal
        // to the number of spawns actually made.
        if (chronosphere)
            return;

        // Gives 0, 1 or 2 with equal chance. 0 places the enemy behind the player, at a negative x
        // offset, and the other two place it ahead, so about a third of regular spawns come from
        // behind.
        int spawnSide = Random.Range(0, 3);
        float spawnDistance;

        // Behind, the int overload returns -8 or -7. Ahead, it returns 12, 13 or 14. The pickers
        // choose a table from the sign of this value alone.
        if (spawnSide == 0)
            spawnDistance = Random.Range(-8, -6);
        else {
            // The ahead offsets of 12 to 14 lie further from the player than the behind offsets of
            // 7 to 8.
            spawnDistance = Random.Range(12, 15);
        }

        // Endless mode ignores level and the side-specific tables and draws from all eight pool
        // types.
        if (isEndLessScene) {
            ChooseEnemyEndless(spawnDistance);
        }
        else if (level == 1) {
            ChooseZombie1(spawnDistance);
        }
        else if (level == 2) {
            ChooseZombie2(spawnDistance);
        }
        else if (level == 3) {
            ChooseZombie3(spawnDistance);
        }
        else if (level == 4 || level == 5) {
            ChooseZombie4(spawnDistance);
        }
        else if (level == 6) {
            ChooseZombie6(spawnDistance);
        }
        else if (level >= 7 && level <= 10) {
            ChooseZombie7(spawnDistance);
        }
        else if (level >= 11 && level <= 15) {
            ChooseZombie11(spawnDistance);
        }
        else if (level >= 16 && level <= 20) {
            ChooseZombie16(spawnDistance);
        }
        else if (level >= 21 && level <= 25) {
            ChooseZombie21(spawnDistance);
        }
        else if (level >= 26 && level <= 30) {
            ChooseZombie26(spawnDistance);
        }
        else if (level >= 31 && level <= 45) {
            ChooseZombie31(spawnDistance);
        }
        else if (level >= 46) {
            ChooseZombie46(spawnDistance);
        }
        // Counted right after the picker call. This is the value Update compares with
        // maxEnemyNumber before each scheduled spawn.
        zombieCount++;
    }

    /// <summary>
    /// Regular-spawn picker for endless mode. It uses the same table on either side and never
    /// produces a boss, so every instance gets ResetStatus false.
    /// </summary>
    void ChooseEnemyEndless(float spawn) {
        int zombieindex;
        GameObject newzombie = null;

        // Random.Range(0, 8) gives 0 to 7, so InitializeZombie1 through InitializeZombie8 each
        // have a 1/8 chance. The default branch is not reached with this range.
        zombieindex = Random.Range(0, 8);

        switch (zombieindex) {
            case 0:
                //Zombie 1 - Normal Zombie
                newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                // SendMessage calls ResetStatus by name on the instance's components and passes
                // false for a regular enemy. The boss path in the ChooseZombie pickers passes
                // true.
                newzombie.SendMessage("ResetStatus", false);
                break;
            case 1:
                //Zombie 2 - Fast Attack
                newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                newzombie.SendMessage("ResetStatus", false);
                break;
            case 2:
                //Zombie 3 - Heavily Armored
                newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                newzombie.SendMessage("ResetStatus", false);
                break;
            case 3:
                //Zombie 4 - Zombie Dog
                newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                newzombie.SendMessage("ResetStatus", false);
                break;
            case 4:
                //Zombie 5 - Knight
                newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                newzombie.SendMessage("ResetStatus", false);
                break;
            case 5:
                //Zombie 6 - Employee
                newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                newzombie.SendMessage("ResetStatus", false);
                break;
            case 6:
                //Zombie 7 - Skinner
                newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                newzombie.SendMessage("ResetStatus", false);
                break;
            case 7:
                //Zombie 8 - Vampire
                newzombie = gamePool.InitializeZombie8(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                newzombie.SendMessage("ResetStatus", false);
                break;
            default:
                //Zombie 1 - Normal Zombie
                newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                newzombie.SendMessage("ResetStatus", false);
                break;
        }
    }

    /// <summary>
    /// Level 1 picker. Behind the player it always uses InitializeZombie1. Ahead it draws 0 to 2: 0
    /// and the default 2 give InitializeZombie1 and 1 gives InitializeZombie2, for 2/3 and 1/3. A
    /// level 1 boss uses the same ahead odds.
    /// </summary>
    void ChooseZombie1(float spawn, bool isBoss = false) {
        // Drawn before the side check, so one random number is used up on every call, even when
        // the behind branch ignores it.
        int zombieindex = Random.Range(0, 3);
        GameObject newzombie = null;

        // The sign test separates the behind offsets (-8, -7) from the ahead offsets (10 to 14).
        // No offset is zero, so no spawn lands level with the player.
        if (spawn < 0) {
            //Zombie 1 - Normal Zombie
            newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
        }
        else {
            // A boss always lands in this branch, because SpawnBoss only passes offsets of 10 to
            // 14.
            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        // A boss is scaled to 2 on every axis before ResetStatus true is sent. A regular spawn
        // gets ResetStatus false, and its scale is not changed here. Each picker ends with this
        // same step.
        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);

    }

    /// <summary>
    /// Level 2 picker. Behind, it always uses InitializeZombie1. Ahead, Random.Range(0, 2) gives
    /// only 0 or 1, so InitializeZombie1 and InitializeZombie2 each come half the time and the
    /// default branch is not taken.
    /// </summary>
    void ChooseZombie2(float spawn, bool isBoss = false) {
        int zombieindex = Random.Range(0, 2);
        GameObject newzombie = null;

        if (spawn < 0) {
            //Zombie 1 - Normal Zombie
            newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
        }
        else {
            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Level 3 picker. Both sides draw 0 to 3: 0 and 1 give InitializeZombie1, and 2 and the
    /// default 3 give InitializeZombie2. The result is an even split whichever side the enemy
    /// appears on.
    /// </summary>
    void ChooseZombie3(float spawn, bool isBoss = false) {
        int zombieindex;
        GameObject newzombie = null;

        if (spawn < 0) {

            zombieindex = Random.Range(0, 4);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }
        else {
            // This table matches the behind branch entry for entry, so the side only changes the
            // position, not the mix.
            zombieindex = Random.Range(0, 4);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Picker for levels 4-5. Behind: index 0 gives InitializeZombie1, and 1, 2 and the default 3
    /// give InitializeZombie2, for 1/4 and 3/4. Ahead, and so for a boss: 0 and 1 give
    /// InitializeZombie1 and 2 and 3 give InitializeZombie2, an even split.
    /// </summary>
    void ChooseZombie4(float spawn, bool isBoss = false) {
        int zombieindex;
        GameObject newzombie = null;

        if (spawn < 0) {

            zombieindex = Random.Range(0, 4);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }
        else {
            zombieindex = Random.Range(0, 4);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Level 6 picker, the first to use InitializeZombie3. Random.Range(0, 7) gives 0 to 6. Behind:
    /// InitializeZombie1 3/7 (0-2), InitializeZombie2 2/7 (3-4), InitializeZombie3 2/7 (5 and
    /// default 6). Ahead: InitializeZombie1 4/7 (0-2 and default 6), InitializeZombie2 3/7 (3-5).
    /// So InitializeZombie3 appears only behind the player and never as a level 6 boss.
    /// </summary>
    void ChooseZombie6(float spawn, bool isBoss = false) {

        int zombieindex;
        GameObject newzombie = null;

        if (spawn < 0) {

            zombieindex = Random.Range(0, 7);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }
        else {
            zombieindex = Random.Range(0, 7);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Picker for levels 7-10, drawing 0 to 6 on both sides. Behind: InitializeZombie1 at 0-1,
    /// InitializeZombie2 at 2-3, InitializeZombie3 at 4-5 and the default 6, for 2/7, 2/7 and 3/7.
    /// Ahead, the default 6 goes to InitializeZombie2 instead, for 2/7, 3/7 and 2/7.
    /// </summary>
    void ChooseZombie7(float spawn, bool isBoss = false) {
        int zombieindex;
        GameObject newzombie = null;

        if (spawn < 0) {

            zombieindex = Random.Range(0, 7);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }
        else {
            zombieindex = Random.Range(0, 7);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Picker for levels 11-15, the first to use InitializeZombie4, with indexes 0 to 4. Behind: 0
    /// gives InitializeZombie1, 1 gives InitializeZombie4, and 2, 3 and the default 4 give
    /// InitializeZombie3, for 1/5, 1/5 and 3/5, with no InitializeZombie2. Ahead: 0 and the default
    /// 4 give InitializeZombie1 (2/5), plus one slot each for InitializeZombie2, 3 and 4.
    /// </summary>
    void ChooseZombie11(float spawn, bool isBoss = false) {
        int zombieindex;
        GameObject newzombie = null;

        if (spawn < 0) {
            zombieindex = Random.Range(0, 5);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }
        else {
            zombieindex = Random.Range(0, 5);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Picker for levels 16-20, the first to use InitializeZombie5, with indexes 0 to 7. Behind:
    /// InitializeZombie2 2/8 (0-1), InitializeZombie3 3/8 (2-3 and default 7), InitializeZombie4
    /// 2/8 (4-5), InitializeZombie5 1/8 (6), and no InitializeZombie1. Ahead: InitializeZombie3 3/8
    /// (2, 4, 6), InitializeZombie4 2/8 (3 and default 7), and one slot each for InitializeZombie1,
    /// 2 and 5.
    /// </summary>
    void ChooseZombie16(float spawn, bool isBoss = false) {
        int zombieindex;
        GameObject newzombie = null;

        if (spawn < 0) {
            zombieindex = Random.Range(0, 8);

            switch (zombieindex) {
                case 0:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 6:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }
        else {
            zombieindex = Random.Range(0, 8);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 6:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Picker for levels 21-25, the first to use InitializeZombie6, with indexes 0 to 7. Behind:
    /// InitializeZombie2 1/8, InitializeZombie3 2/8 (1-2), InitializeZombie4 2/8 (3 and default 7),
    /// InitializeZombie5 2/8 (4-5), InitializeZombie6 1/8 (6). Ahead: InitializeZombie3 at 2 and 4,
    /// InitializeZombie5 at 5 and the default 7, and one slot each for InitializeZombie1, 2, 4 and
    /// 6.
    /// </summary>
    void ChooseZombie21(float spawn, bool isBoss = false) {
        int zombieindex;
        GameObject newzombie = null;

        if (spawn < 0) {
            zombieindex = Random.Range(0, 8);

            switch (zombieindex) {
                case 0:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 6:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }
        else {
            zombieindex = Random.Range(0, 8);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 6:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Picker for levels 26-30, the first to use InitializeZombie7. Random.Range(0, 10) gives 0 to
    /// 9. Behind: one slot each for InitializeZombie1 to 4 and 7, two for InitializeZombie5 (4-5),
    /// and three for InitializeZombie6 (6, 7 and default 9). Ahead: one slot each for
    /// InitializeZombie2 and 4, and two each for InitializeZombie3, 5, 6 and 7, with no
    /// InitializeZombie1.
    /// </summary>
    void ChooseZombie26(float spawn, bool isBoss = false) {
        int zombieindex;
        GameObject newzombie = null;

        if (spawn < 0) {
            zombieindex = Random.Range(0, 10);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 6:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 7:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 8:
                    //Zombie 7 - Skinner
                    newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }
        else {
            zombieindex = Random.Range(0, 10);

            switch (zombieindex) {
                case 0:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 6:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 7:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 8:
                    //Zombie 7 - Skinner
                    newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 7 - Skinner
                    newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Picker for levels 31-45, the first to use InitializeZombie8, with indexes 0 to 11. Behind:
    /// one slot each for InitializeZombie1 to 5, three for InitializeZombie6 (5, 6, 10), and two
    /// each for InitializeZombie7 (7-8) and InitializeZombie8 (9 and default 11). Ahead: three for
    /// InitializeZombie6 (6, 7 and default 11), two each for InitializeZombie3, 5 and 7, and one
    /// each for InitializeZombie2, 4 and 8.
    /// </summary>
    void ChooseZombie31(float spawn, bool isBoss = false) {
        int zombieindex;
        GameObject newzombie = null;

        if (spawn < 0) {
            zombieindex = Random.Range(0, 12);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 6:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 7:
                    //Zombie 7 - Skinner
                    newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 8:
                    //Zombie 7 - Skinner
                    newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 9:
                    //Zombie 8 - Vampire
                    newzombie = gamePool.InitializeZombie8(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 10:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 8 - Vampire
                    newzombie = gamePool.InitializeZombie8(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }
        else {
            zombieindex = Random.Range(0, 12);

            switch (zombieindex) {
                case 0:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 6:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 7:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 8:
                    //Zombie 7 - Skinner
                    newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 9:
                    //Zombie 8 - Vampire
                    newzombie = gamePool.InitializeZombie8(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 10:
                    //Zombie 7 - Skinner
                    newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Picker for level 46 and up, with indexes 0 to 8. Behind: 0 to 7 map in order to
    /// InitializeZombie1 through 8, and the default 8 adds a second InitializeZombie7 slot. Ahead:
    /// 0 to 7 map in reverse from InitializeZombie8 down to InitializeZombie1, and the default 8
    /// adds a second InitializeZombie5 slot. A boss at these levels is therefore InitializeZombie5
    /// with chance 2/9 and each other type 1/9.
    /// </summary>
    void ChooseZombie46(float spawn, bool isBoss = false) {
        int zombieindex;
        GameObject newzombie = null;

        if (spawn < 0) {
            zombieindex = Random.Range(0, 9);

            switch (zombieindex) {
                case 0:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 6:
                    //Zombie 7 - Skinner
                    newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 7:
                    //Zombie 8 - Vampire
                    newzombie = gamePool.InitializeZombie8(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 7 - Skinner
                    newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }
        else {
            zombieindex = Random.Range(0, 9);

            switch (zombieindex) {
                case 0:
                    //Zombie 8 - Vampire
                    newzombie = gamePool.InitializeZombie8(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 1:
                    //Zombie 7 - Skinner
                    newzombie = gamePool.InitializeZombie7(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 2:
                    //Zombie 6 - Employee
                    newzombie = gamePool.InitializeZombie6(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 3:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 4:
                    //Zombie 4 - Zombie Dog
                    newzombie = gamePool.InitializeZombie4(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 5:
                    //Zombie 3 - Heavily Armored
                    newzombie = gamePool.InitializeZombie3(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 6:
                    //Zombie 2 - Fast Attack
                    newzombie = gamePool.InitializeZombie2(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                case 7:
                    //Zombie 1 - Normal Zombie
                    newzombie = gamePool.InitializeZombie1(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
                default:
                    //Zombie 5 - Knight
                    newzombie = gamePool.InitializeZombie5(new Vector3(playerTransform.position.x + spawn, playerTransform.position.y, playerTransform.position.z));
                    break;
            }
        }

        if (isBoss) {
            newzombie.transform.localScale = new Vector3(2, 2, 2);
            newzombie.SendMessage("ResetStatus", true);
        }
        else
            newzombie.SendMessage("ResetStatus", false);
    }

    /// <summary>
    /// Public counterpart to the increments in SpawnEnemy and SpawnBoss, and the only way
    /// zombieCount goes down. Each spawned enemy needs one matching call. Otherwise the schedule
    /// stops for good once maxEnemyNumber spawns are outstanding, for example after 8 with the
    /// default cap.
    /// </summary>
    public void RemoveEnemy() {
        zombieCount--;
    }

    /// <summary>
    /// Has no caller in this class. Being private, it is reached by name, as Unity's SendMessage
    /// can do. While the flag is set, scheduled spawns are dropped rather than delayed, and the
    /// boss signal waits.
    /// </summary>
    void EnableChronosphere() {
        chronosphere = true;
    }

    /// <summary>
    /// Clearing the flag resumes the schedule from its next due time, which kept advancing
    /// meanwhile. A pending boss signal then goes through on the next frame that is not paused.
    /// </summary>
    void DisableChronosphere() {
        chronosphere = false;
    }

}
