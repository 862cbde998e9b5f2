/*
 * Builds each effect script by hand in a fresh level-zero mission, steps the engine by set amounts
 * and checks what each script has done by then. The first case covers typed text, rotor turns and
 * a scrolled texture. The second calls a waypoint's hidden gizmo drawing, fires a bullet told to
 * ignore a wall and reads the list a data holder starts with.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests
{
    [Fact]
    public void EffectsScrollSpinAndType()
    {
        MissionTests.Mission(0);
        // The air effect gets a Renderer because its scroll is read back later from that
        // renderer's material texture offset.
        Scenes.Add<AirEffectScript>(null, "Air").gameObject.AddComponent<Renderer>();
        HeliCopterRotator rotor = Scenes.Add<HeliCopterRotator>(null, "Helicopter");
        rotor.isFanRotater = true;
        rotor.FrontRotator = Scenes.Make(null, "FrontRotor");
        rotor.BackRotator = Scenes.Make(null, "BackRotor");
        Scenes.Find("Air").GetComponent<AirEffectScript>().speed = 0.05f;
        Text box = Scenes.Add<Text>(null, "TypedText");
        box.gameObject.AddComponent<AudioSource>();
        box.text = ">";
        AutoTyper typer = Scenes.Add<AutoTyper>(null, "Typer");
        typer.textBox = box;
        typer.text = "abc";

        // The run times add up. The first letter is in by 0.08 s, both rotors have flipped by 0.1
        // s, all of "abc" follows ">" by 0.2 s, and the offset reads 0.5 at 1.04 s.
        Engine.Run(0.08f);
        Assert.Equal(">a", box.text);
        Engine.Run(0.02f);
        Assert.True(Vector3.Distance(rotor.FrontRotator.transform.forward, new Vector3(0, 0, -1)) < 0.01f);
        Assert.True(Vector3.Distance(rotor.BackRotator.transform.up, new Vector3(0, -1, 0)) < 0.01f);
        Engine.Run(0.1f);
        Assert.Equal(">abc", box.text);
        Engine.Run(0.84f);
        Assert.Equal(0.5f, Scenes.Find("Air").GetComponent<Renderer>().material.mainTextureOffset.y, 3);
    }

    [Fact]
    public void WaypointsDrawIgnoredPairsPassAndWeaponsAreListed()
    {
        MissionTests.Mission(0);
        Waypoint waypoint = Scenes.Add<Waypoint>(null, "Waypoint");
        waypoint.iconName = "flag";
        // OnDrawGizmos is non-public, so it is reached by reflection, and what it draws shows up
        // as printed lines.
        typeof(Waypoint).GetMethod("OnDrawGizmos", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(waypoint, null);
        Assert.Contains("Gizmos: sphere", Game.Printed);
        Assert.Contains("Gizmos: icon flag", Game.Printed);

        Collider wall = Scenes.Add<SphereCollider>(null, "Wall");
        // The shot is made inactive so every component and field is in place before
        // SetActive(true) wakes it.
        GameObject shot = Scenes.Make(null, "Shot", false);
        shot.transform.position = new Vector3(0, 0, -3);
        shot.AddComponent<Rigidbody>();
        shot.AddComponent<SphereCollider>();
        MoverBullet mover = shot.AddComponent<MoverBullet>();
        mover.Lifetime = 5;
        mover.Speed = 10;
        shot.AddComponent<IgnoreCollisions>().ignoreCollisionWith = new[] { wall };
        shot.SetActive(true);
        Engine.Run(1);
        // Starting at z = -3 with speed 10, the shot would be near z = 7 after one second, so z >
        // 5 means it passed the wall at the origin. Its Lifetime of 5 has not run out, and the
        // Unity bool check is false if the shot was destroyed.
        Assert.True(shot && shot.transform.position.z > 5);

        // This checks the list exactly as it stands straight after the component is added, with no
        // frame run.
        Assert.Equal(new[] { 0, 1, 2, 3 }, Scenes.Add<DataHolderScript>(null, "Data").weaonHolder);
    }
}
