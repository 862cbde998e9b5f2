/*
 * Builds enemies and bullets inactive, fills their fields, then activates them near the player of
 * a freshly loaded mission. The engine is then stepped and the results are read back: the
 * manager's health slider, animator bools and counts of named objects. The shared player and
 * manager come from the class, so every case starts with Mission before building anything.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Enemies, their bullets and checkpoints, placed by the player as a level holds them.</summary>
public partial class CombatTests
{
    /// <summary>
    /// The bullet is returned inactive and serves as a template. Enemies take it as their bullet,
    /// and one case activates it only long enough to clone an active copy.
    /// </summary>
    static GameObject Shot(string name, float speed)
    {
        GameObject shot = Make(name, Vector3.zero, 0, false);
        shot.AddComponent<Rigidbody>();
        shot.AddComponent<SphereCollider>().radius = 0.25f;
        MoverBullet mover = shot.AddComponent<MoverBullet>();
        mover.Lifetime = 2;
        mover.Speed = speed;
        return shot;
    }

    /// <summary>Counts the times the enemy enters its hide pose.</summary>
    class HideCountingAnimator : Animator
    {
        /// <summary>
        /// Counts only calls that set "Hide" to true, so two true sets in a row count twice.
        /// </summary>
        public int hides;

        public override void SetBool(string name, bool value)
        {
            if (name == "Hide" && value) hides++;
            // Passing the call on keeps the stored value, so GetBool still answers as on a plain
            // Animator.
            base.SetBool(name, value);
        }
    }

    /// <summary>
    /// Every field is set while the body is inactive, and the position is set last, just before
    /// SetActive(true). The muzzle transform serves both as the spawn point and as the detection
    /// point.
    /// </summary>
    static EnemyFireGrounded1 GroundEnemy(Vector3 at)
    {
        GameObject body = Make("GroundEnemy", Vector3.zero, 0, false);
        body.AddComponent<HideCountingAnimator>();
        body.AddComponent<AudioSource>();
        Scenes.Make(body.transform, "Model");
        EnemyFireGrounded1 enemy = body.AddComponent<EnemyFireGrounded1>();
        enemy.target = player;
        enemy.maxRange = 400;
        enemy.damageValue = 10;
        enemy.fireRate = 0.2f;
        enemy.enemyHealth = 100;
        enemy.hide = true;
        enemy.animLength = 3;
        enemy.Slider = Scenes.Add<Slider>(body.transform, "EnemyHealth");
        enemy.bulletSpawnLocation = enemy.detectionPt = Scenes.Make(body.transform, "EnemyMuzzle").transform;
        enemy.bullet = Shot("EnemyShot", 50);
        enemy.ragdollDummy = Make("Ragdoll", Vector3.zero, 0, false).transform;
        enemy.blast = Make("EnemyBlast", Vector3.zero, 0, false);
        body.transform.position = at;
        body.SetActive(true);
        return enemy;
    }

    [Fact]
    public void TheGroundEnemyShootsThePlayerInRangeStopsAtGameOverAndDiesOnce()
    {
        Mission(0);
        EnemyFireGrounded1 enemy = GroundEnemy(player.position + new Vector3(30, 0, 0));
        GameObject body = enemy.gameObject;
        // At 30 units two seconds pass with health still at 100. Moved to 10 units, the enemy does
        // damage.
        Engine.Run(2);
        Assert.Equal(100, manager.healthSlider.value);

        body.transform.position = player.position + new Vector3(10, 0, 0);
        Engine.Run(2);
        float health = manager.healthSlider.value;
        Assert.True(health < 100);
        // With gameOver set, health stays frozen and the Shoot bool ends false.
        manager.gameOver = true;
        Engine.Run(2);
        Assert.Equal(health, manager.healthSlider.value);
        Assert.False(body.GetComponent<Animator>().GetBool("Shoot"));

        // The total of 180 passes the 100 health by the second call. The third call must not add a
        // second ragdoll or blast, so each count stays at 1.
        enemy.ReduceEnemy(60);
        enemy.ReduceEnemy(60);
        enemy.ReduceEnemy(60);
        Assert.True(body.GetComponent<Animator>().GetBool("Dead"));
        Assert.False(Game.Shown("Model"));
        Assert.Equal(1, Count("Ragdoll"));
        Assert.Equal(1, Count("EnemyBlast"));
        // After 6.1 s the body is inactive and the ragdoll is gone.
        Engine.Run(6.1f);
        Assert.False(body.activeSelf);
        Assert.Equal(0, Count("Ragdoll"));
    }

    [Fact]
    public void TheGroundEnemyWithOneActionOnEntersItOnceACycleAndWithNoneKeepsShooting()
    {
        Mission(0);
        EnemyFireGrounded1 enemy = GroundEnemy(player.position + new Vector3(10, 0, 0));
        enemy.damageValue = 0;
        // Each cycle waits hideTime (2 s) to hide, then hides for 2.5 s.
        Engine.Run(18);
        // 18 s divided by the 4.5 s cycle gives 4 cycles, hence 4 hides. damageValue 0 keeps the
        // slider at 100 throughout.
        Assert.Equal(4, enemy.GetComponent<HideCountingAnimator>().hides);
        Assert.Equal(100, manager.healthSlider.value);

        // A second enemy on the other side, with hiding off and the default 10 damage, hurts the
        // player within a second.
        GroundEnemy(player.position + new Vector3(-10, 0, 0)).hide = false;
        Engine.Run(1);
        Assert.True(manager.healthSlider.value < 100);
    }

    [Fact]
    public void TheRobotLandsPatrolsThenTurnsOnThePlayerShootsAndReloads()
    {
        Mission(0);
        EnemyFireGroundedRobot robot = Robot(new Vector3(600, 29, 1150));
        Animator animator = robot.GetComponent<Animator>();
        // One frame is enough for the parachute to drop. The first waypoint of
        // enemyWayPointsLevel1 is the walk target, and the robot must close more than 3 units on
        // it in 4 s.
        Engine.Frame();
        Assert.False(robot.parachute.activeSelf);
        Vector3 waypoint = manager.enemyWayPointsLevel1.GetChild(0).position;
        float away = Vector3.Distance(robot.transform.position, waypoint);
        Engine.Run(4);
        Assert.True(animator.GetBool("StartWalk"));
        Assert.True(Vector3.Distance(robot.transform.position, waypoint) < away - 3);

        player.position = robot.transform.position + new Vector3(0, 0, 7);
        bool reloaded = false;
        // Frames are stepped one at a time and Reload is ORed in, because the bool may be true on
        // only some frames.
        for (int i = 0; i < 600; i++)
        {
            Engine.Frame();
            reloaded |= animator.GetBool("Reload");
        }
        Assert.True(reloaded);
        Assert.True(manager.healthSlider.value < 100);
    }

    [Fact]
    public void RobotsHitLoseHealthAndKilledCountAKillAndGo()
    {
        Mission(1);
        // Level one completes at its fourth kill, so four robots are placed 20 units apart, 30
        // units ahead of the player.
        EnemyFireGroundedRobot[] robots = Enumerable.Range(0, 4).Select(i => Robot(player.position + new Vector3(20 * i + 20, 0, 30))).ToArray();
        Engine.Frame();
        robots[0].ReduceEnemyHealth(40);
        Assert.Equal(60, robots[0].healthSlider.value);
        Assert.NotNull(robots[0].GetComponent<EnemyRobotShooter>().playerTarget);
        // DisableThings on all four counts four kills. The last robot is dead and moving upward,
        // the complete panel is up after 1.1 s, and no robot is left 2 s later.
        foreach (EnemyFireGroundedRobot robot in robots) robot.GetComponent<EnemyRobotShooter>().DisableThings();
        Assert.True(robots[3].dead && robots[3].GetComponent<Rigidbody>().velocity.y > 0);
        Engine.Run(1.1f);
        Assert.True(Game.Shown("LevelCompletePanel"));
        Engine.Run(2);
        Assert.Equal(0, Count("Robot"));
    }

    [Fact]
    public void EnemyBulletsHurtThePlayerAndEveryBulletEndsOnContact()
    {
        Mission(0);
        // Turned 180 degrees, the enemy bullet travels toward the player 4 units away and takes 10
        // health, leaving 90.
        Object.Instantiate(EnemyBullet(), player.position + new Vector3(0, 0, 4), Quaternion.Euler(0, 180, 0));
        Make("Wall", player.position + new Vector3(0, 0, -4)).AddComponent<SphereCollider>();
        GameObject shot = Shot("Shot", 20);
        // The template is activated only so its clone starts active, then deactivated again. The
        // clone flies from z - 8 toward the wall at z - 4, which it reaches well within 0.5 s at
        // speed 20.
        shot.SetActive(true);
        Object.Instantiate(shot, player.position + new Vector3(0, 0, -8), Quaternion.identity);
        shot.SetActive(false);
        Engine.Run(0.5f);
        Assert.Equal(90, manager.healthSlider.value);
        Assert.Equal(0, Count("EnemyBullet") + Count("Shot"));
    }

    [Fact]
    public void ACheckpointShowsCountsAndGoesTwoSecondsLater()
    {
        Mission(10);
        GameObject root = Make("CheckPointRoot", Vector3.zero);
        GameObject zone = Scenes.Make(root.transform, "CheckPointZone");
        // The audio source starts disabled so that its being enabled on entry can be seen.
        zone.AddComponent<AudioSource>().enabled = false;
        Trigger(zone, 2);
        CheckPoint checkPoint = zone.AddComponent<CheckPoint>();
        checkPoint.checkPoint = Scenes.Make(root.transform, "CheckPointMark", false);
        // With the player still away, a frame passes and the mark stays hidden.
        Engine.Frame();
        Assert.False(checkPoint.checkPoint.activeSelf);
        // Moving the player next to the zone at the origin shows the mark and enables the sound on
        // the next frame. The panel is up by 1.1 s and the root is removed by 2.1 s.
        player.position = new Vector3(1, 0, 0);
        Engine.Frame();
        Assert.True(checkPoint.checkPoint.activeSelf && zone.GetComponent<AudioSource>().enabled);
        Engine.Run(1.1f);
        Assert.True(Game.Shown("LevelCompletePanel"));
        Engine.Run(1);
        Assert.Null(Scenes.Find("CheckPointRoot"));
    }
}
