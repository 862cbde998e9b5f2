/*
 * Tests the combat rules of the GamePlay scene by first loading a mission through
 * MissionTests.Mission and then building civilians, robots, vehicles and targets out of engine
 * objects placed relative to the player. The tests press the fire button through its pointer
 * handlers, advance game time with Engine.Run or Engine.Frame, and check health values,
 * PlayerPrefs cash, shown objects and object counts. The static manager and player fields are
 * shared by every helper and are set only by Mission, so each test calls Mission before it places
 * anything.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Combat in the GamePlay scene, with the objects a level holds placed by the player.</summary>
public partial class CombatTests
{
    /// <summary>
    /// Set by Mission, so the helpers that place objects around the player need Mission to run
    /// first.
    /// </summary>
    static GameManager manager;
    static Transform player;

    static void Mission(int level)
    {
        manager = MissionTests.Mission(level);
        player = manager.activePlayer.transform;
    }

    /// <summary>A point dist ahead of the player's muzzle, on its line of fire.</summary>
    static Vector3 Ahead(float dist) { return player.TransformPoint(0, 0, 1.5f + dist); }

    /// <summary>
    /// The layer is set after creation, and with active false the object starts inactive so its
    /// components can be configured before anything wakes.
    /// </summary>
    static GameObject Make(string name, Vector3 at, int layer = 0, bool active = true)
    {
        GameObject go = Scenes.Make(null, name, active);
        go.transform.position = at;
        go.layer = layer;
        return go;
    }

    /// <summary>
    /// A contact is reported only when at least one side has a Rigidbody on itself or a parent, so
    /// a trigger alone on a static object never fires.
    /// </summary>
    static void Trigger(GameObject go, float radius = 0.5f)
    {
        SphereCollider sphere = go.AddComponent<SphereCollider>();
        sphere.isTrigger = true;
        sphere.radius = radius;
    }

    /// <summary>
    /// Counts only objects whose whole parent chain is active, so hidden or inactive copies are
    /// left out.
    /// </summary>
    static int Count(string name) { return Engine.objects.Count(go => go.name == name && go.activeInHierarchy); }

    /// <summary>
    /// Calls the fire button's pointer handlers directly, holding it down for the given game time
    /// before releasing it.
    /// </summary>
    static void Fire(float seconds)
    {
        ButtonUpDownScript button = Scenes.Find("FireButton").GetComponent<ButtonUpDownScript>();
        button.OnPointerDown(new PointerEventData());
        Engine.Run(seconds);
        button.OnPointerUp(new PointerEventData());
    }

    /// <summary>
    /// Builds a square loop whose corners are side apart, starting at at; with the default side of
    /// 10 the corners are at offsets (0,0,0), (10,0,0), (10,0,10) and (0,0,10).
    /// </summary>
    static CiviliansAI Civilian(Vector3 at, float side = 10)
    {
        Transform path = Make("Path", at).transform;
        Vector3[] corners = { Vector3.zero, new Vector3(side, 0, 0), new Vector3(side, 0, side), new Vector3(0, 0, side) };
        for (int i = 0; i < 4; i++)
        {
            GameObject point = Make("Waypoint" + i, at + corners[i]);
            point.transform.SetParent(path);
            point.tag = "waypoint";
            Trigger(point);
        }
        // The Rigidbody on the body lets its trigger register contacts with the waypoint triggers,
        // which have no body of their own.
        GameObject body = Make("Civilian", at, 19);
        body.AddComponent<Rigidbody>();
        body.AddComponent<Animator>();
        body.AddComponent<AudioSource>();
        body.AddComponent<NavMeshAgent>();
        Trigger(body);
        Scenes.Make(body.transform, "CashPoint");
        CiviliansAI civilian = body.AddComponent<CiviliansAI>();
        civilian.path = path;
        return civilian;
    }

    /// <summary>
    /// Built inactive and activated only at the end, because AddComponent on an active object wakes
    /// a MonoBehaviour at once, before the fields below are set.
    /// </summary>
    static EnemyFireGroundedRobot Robot(Vector3 at, float sight = 8)
    {
        GameObject robot = Make("Robot", at, 16, false);
        robot.AddComponent<Rigidbody>().isKinematic = true;
        robot.AddComponent<Animator>();
        robot.AddComponent<AudioSource>();
        robot.AddComponent<NavMeshAgent>().stoppingDistance = 5;
        // The sight sphere is a trigger with radius sight, and the plain capsule collider added
        // next is a second, radius-0.5 sphere on the same robot.
        Trigger(robot, sight);
        robot.AddComponent<CapsuleCollider>();
        robot.AddComponent<EnemyRobotMover>().maxIdleAnim = 3;
        EnemyFireGroundedRobot health = robot.AddComponent<EnemyFireGroundedRobot>();
        health.enemyHealth = 100;
        health.mainCanvas = Scenes.Make(robot.transform, "RobotCanvas");
        health.healthSlider = Scenes.Add<Slider>(health.mainCanvas.transform, "RobotHealth");
        health.healthSlider.maxValue = 100;
        health.parachute = Scenes.Make(robot.transform, "Parachute");
        EnemyRobotShooter shooter = robot.AddComponent<EnemyRobotShooter>();
        shooter.wayPoint = new EnemyRobotShooter.WayPoints();
        shooter.isWalker = true;
        shooter.bulletRate = 0.5f;
        shooter.bulletSpawnPoint = Scenes.Make(robot.transform, "RobotMuzzle").transform;
        // The muzzle sits 1.5 units along world z from the robot, whichever way the robot faces.
        shooter.bulletSpawnPoint.position = at + new Vector3(0, 0, 1.5f);
        shooter.bulletParticle = EnemyBullet();
        // The ground is 0.8 below the robot, which is less than 0.5 + 0.5, so the robot's capsule
        // touches the ground's default sphere.
        GameObject ground = Make("Ground", at - new Vector3(0, 0.8f, 0));
        ground.tag = "Ground";
        ground.AddComponent<SphereCollider>();
        robot.SetActive(true);
        return health;
    }

    /// <summary>
    /// An inactive template, which the shooter can copy from.
    /// </summary>
    static GameObject EnemyBullet()
    {
        GameObject bullet = Make("EnemyBullet", Vector3.zero, 0, false);
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<SphereCollider>().radius = 0.25f;
        EnemyBulletMover mover = bullet.AddComponent<EnemyBulletMover>();
        mover.Lifetime = 3;
        mover.Speed = 40;
        return bullet;
    }

    [Fact]
    public void HoldingFireShootsAtItsRateUnderTheBulletsParent()
    {
        Mission(0);
        Transform bullets = Scenes.Find("Bullets").transform;
        // A 0.02 s press gives one bullet, and waiting 0.3 s without holding adds none; holding
        // for 0.3 s then brings the total to three.
        Fire(0.02f);
        Assert.Equal(1, bullets.childCount);
        Assert.True(Game.Shown("MuzzleFlash"));
        Engine.Run(0.3f);
        Assert.Equal(1, bullets.childCount);
        Fire(0.3f);
        Assert.Equal(3, bullets.childCount);
        Engine.Run(0.6f);
        Assert.False(Game.Shown("MuzzleFlash"));
        Assert.Equal(3, bullets.childCount);
        // After another 1.5 s, every bullet under the parent is gone.
        Engine.Run(1.5f);
        Assert.Equal(0, bullets.childCount);
    }

    [Fact]
    public void BulletsDamageCiviliansVehiclesTargetsAndRobots()
    {
        Mission(10);
        CiviliansAI civilian = Civilian(Ahead(5));
        GameObject car = Make("Car", Ahead(10));
        car.AddComponent<VehicleControl>();
        car.AddComponent<AIVehicle>();
        car.AddComponent<Rigidbody>().isKinematic = true;
        GameObject carBody = Make("CarBody", Ahead(10), 10);
        carBody.transform.SetParent(car.transform);
        Trigger(carBody);
        carBody.AddComponent<Blast>().explosion = Make("Explosion", Vector3.zero, 0, false);
        GameObject target = Make("Target", Ahead(15), 23);
        Trigger(target);
        target.AddComponent<Blast2>().explosion = Make("Explosion2", Vector3.zero, 0, false);
        // A sight radius of 0.5 keeps the robot from noticing the player, so it only takes
        // bullets.
        EnemyFireGroundedRobot robot = Robot(Ahead(25), 0.5f);

        Fire(0.1f);
        Engine.Run(0.1f);
        Assert.Equal(50, civilian.health);
        Assert.True(civilian.GetComponent<Animator>().GetBool("isRun"));
        Assert.True(Game.Shown("Car"));
        Fire(0.1f);
        Engine.Run(0.5f);
        Assert.True(civilian.GetComponent<Animator>().GetBool("Dead"));
        Assert.False(Game.Shown("Car") || Game.Shown("Target"));
        Assert.Equal(1, Count("Explosion"));
        Assert.Equal(1, Count("Explosion2"));
        // 60 means the robot lost 40 of its 100 health to the two bursts.
        Assert.Equal(60, robot.enemyHealth);
        Engine.Run(1);
        Assert.True(Game.Shown("LevelCompletePanel"));
    }

    [Fact]
    public void MeleeHurtsFleshAsARobotAndLayer19AsACivilian()
    {
        Mission(0);
        // The civilian is placed 50 units along +x and the robot 50 units along -x, far from each
        // other.
        CiviliansAI civilian = Civilian(player.position + new Vector3(50, 0, 0));
        EnemyFireGroundedRobot robot = Robot(player.position + new Vector3(-50, 0, 0), 0.5f);
        robot.tag = "Flesh";
        GameObject foot = Make("Foot", civilian.transform.position);
        foot.AddComponent<AudioSource>();
        Trigger(foot);
        foot.AddComponent<MeleeCombat>().meleeAttackDamageAmt = 30;
        Engine.Frame();
        // 70 is 100 minus one 30-point hit, from the foot's single overlap with the civilian.
        Assert.Equal(70, civilian.health);
        // At 0.9 units the foot is within 0.5 + 0.5 of both the robot's capsule and its 0.5 sight
        // sphere, and the robot's kinematic body makes both pairs count.
        foot.transform.position = robot.transform.position + new Vector3(0.9f, 0, 0);
        Engine.Frame();
        Assert.Equal(40, robot.enemyHealth); // 30 from each of its two colliders
    }

    [Fact]
    public void CiviliansWalkTheirLoopRoundAndRound()
    {
        Mission(0);
        CiviliansAI civilian = Civilian(player.position + new Vector3(40, 0, 40));
        Vector3 start = civilian.transform.position;
        // Six seconds brings the civilian past z = 8 on the far side of the 10-unit square, and
        // five more bring it back to the first side.
        Engine.Run(6);
        Assert.True(civilian.transform.position.z - start.z > 8, "on the far side");
        Engine.Run(5);
        Vector3 now = civilian.transform.position - start;
        Assert.True(now.z < 1 && now.x > 1, "back on the first side of the loop: " + now);
    }

    [Theory]
    [InlineData(20, true)]
    [InlineData(5, false)]
    public void AFastVehicleKillsACivilianWhoPaysOnce(float speed, bool dies)
    {
        Mission(0);
        CiviliansAI civilian = Civilian(player.position + new Vector3(40, 0, 40));
        civilian.gameObject.AddComponent<CapsuleCollider>();
        Engine.Frame();
        GameObject car = Make("Car", civilian.transform.position + new Vector3(3, 0, 0));
        car.AddComponent<VehicleControl>().speed = speed;
        // The car starts 3 units from the civilian and closes at 5 units per second, so the
        // radius-0.5 spheres touch once 3 − 5t < 1, after 0.4 s.
        car.AddComponent<Rigidbody>().velocity = new Vector3(-5, 0, 0);
        car.AddComponent<CapsuleCollider>();
        Engine.Run(1);
        Assert.Equal(dies ? 50 : 0, PlayerPrefs.GetInt("CashReward"));
        Assert.Equal(dies ? 1 : 0, Count("CashEffect"));
        // A second, killing hit leaves the reward at 50 even in the slow case, so cash is paid
        // only once per civilian.
        civilian.GetDamage(100);
        Assert.Equal(50, PlayerPrefs.GetInt("CashReward"));
        Assert.False(civilian.GetComponent<NavMeshAgent>().enabled);
        Engine.Run(2.6f);
        Assert.False(Game.Shown("Civilian"));
    }
}
