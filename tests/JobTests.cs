/*
 * Drives each game script through the stub engine in xUnit tests and asserts what it does to the
 * objects around it. The constructor empties the scene and input and adds a player with a
 * Collider; Enter and Stay send trigger messages with that Collider, as the engine does on
 * contact. Timing rests on the frame counter: RunFrame starts new scripts, updates every script,
 * then advances the count, and a Fire1 held since the current frame counts as just pressed.
 * Destroy acts at once and destroyed objects compare equal to null, so destruction is checked with
 * == null right away.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene, the input and init's slot are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    readonly GameObject player;
    readonly Collider playerCollider;

    /// <summary>
    /// xUnit builds a new instance for each test, so each starts with an empty scene, no held
    /// buttons and a player at the origin; Reset leaves the frame count and init.carrycollider as
    /// they were.
    /// </summary>
    public JobTests()
    {
        Engine.Reset();
        player = Make("Player", tag: "Player");
        playerCollider = player.AddComponent<Collider>();
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame();
    }

    void Enter(GameObject trigger) { trigger.SendMessage("OnTriggerEnter", playerCollider); }

    void Stay(GameObject trigger) { trigger.SendMessage("OnTriggerStay", playerCollider); }

    static void AssertAt(float x, float y, float z, Vector3 position)
    {
        Assert.Equal(x, position.x, 3);
        Assert.Equal(y, position.y, 3);
        Assert.Equal(z, position.z, 3);
    }

    [Fact]
    public void Door_OpensForThePlayerOnly()
    {
        GameObject door = Make("Door");
        AudioSource sound = door.AddComponent<AudioSource>();
        DoorScript script = door.AddComponent<DoorScript>();
        script.openDoor = Make("Open", 0, 2, 0);
        script.doorCollider = Make("Blocker");
        Collider blocker = script.doorCollider.AddComponent<Collider>();
        Engine.RunFrame();
        // A crate's Collider enters first and the door must stay at the origin, so only the
        // player's Collider may open it.
        door.SendMessage("OnTriggerEnter", Make("Crate").AddComponent<Collider>());
        Engine.RunFrame();
        AssertAt(0, 0, 0, door.transform.position);
        Enter(door);
        Engine.RunFrame();
        Assert.True(sound.isPlaying);
        Assert.False(blocker.enabled);
        AssertAt(0, 0.5f, 0, door.transform.position);
        Frames(10);
        AssertAt(0, 2, 0, door.transform.position);
    }

    GameObject PrisonDoor(GameObject prisoner)
    {
        GameObject door = Make("Prison door");
        door.AddComponent<AudioSource>();
        DoorScriptPrison script = door.AddComponent<DoorScriptPrison>();
        script.openDoor = Make("Open", 0, 2, 0);
        script.doorCollider = Make("Blocker");
        script.doorCollider.AddComponent<Collider>();
        script.prisoner = prisoner;
        return door;
    }

    [Fact]
    public void PrisonDoor_StaysShutWhileThePrisonAndItsPrisonerRemain()
    {
        GameObject prison = Make("Prison", tag: "prison");
        GameObject killed = Make("Killed", tag: "prisoner");
        GameObject held = PrisonDoor(Make("Held", tag: "prisoner")), freed = PrisonDoor(killed);
        Engine.RunFrame();
        Object.Destroy(killed);
        Enter(held);
        Enter(freed);
        Engine.RunFrame();
        // While the prison stands, only the door whose prisoner is gone rises, 0.33 in one frame.
        AssertAt(0, 0, 0, held.transform.position);
        AssertAt(0, 0.33f, 0, freed.transform.position);
        Object.Destroy(prison);
        Enter(held);
        Engine.RunFrame();
        Assert.True(held.GetComponent<AudioSource>().isPlaying);
        // Once the prison is gone the held door plays its sound and rises the same 0.33 in one
        // frame.
        AssertAt(0, 0.33f, 0, held.transform.position);
    }

    [Theory]
    [InlineData(true, "prison", "prisoner", "Activatedagoodbutton")]
    [InlineData(false, "prisoner", "prison", "Activatedabadbutton")]
    public void Button_RemovesOneSideThenEveryButton(bool good, string removed, string kept, string log)
    {
        Make("Prison", tag: "prison");
        Make("Prisoner", tag: "prisoner");
        Make("Other button", tag: "button");
        Button button = Make("Button", tag: "button").AddComponent<Button>();
        button.goodeffect = good;
        if (good) button.Destroyifactivated = Make("Sign");
        // Debug.Log writes to Console in the stub, so redirecting Console captures the button's
        // log for the comparison.
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        // The Collider is a crate's, not the player's, so this test expects the button to react to
        // any collider.
        button.gameObject.SendMessage("OnTriggerEnter", Make("Crate").AddComponent<Collider>());
        Assert.Equal(log, output.ToString().Trim());
        Assert.Empty(GameObject.FindGameObjectsWithTag(removed));
        Assert.Single(GameObject.FindGameObjectsWithTag(kept));
        Assert.Empty(GameObject.FindGameObjectsWithTag("button"));
        Assert.True(button.Destroyifactivated == null);
    }

    [Fact]
    public void KillZone_DestroysPrisonersOnly()
    {
        GameObject zone = Make("Kill zone");
        zone.AddComponent<destroyprisonertrigger>();
        GameObject prisoner = Make("Prisoner", tag: "prisoner");
        // A prisoner's Collider, then the player's; the result shows at once because Destroy does
        // not wait for the frame to end.
        zone.SendMessage("OnTriggerEnter", prisoner.AddComponent<Collider>());
        Enter(zone);
        Assert.True(prisoner == null);
        Assert.True(player != null);
    }

    [Fact]
    public void Creatures_WiggleFacingThePlayerWhileAPrisonStands_ThenChaseAndVanish()
    {
        // The player is 5 from the creature, at (3, 0, 4), so the unit direction to it is (0.6, 0,
        // 0.8), the facing checked below.
        player.transform.position = new Vector3(3, 0, 4);
        GameObject prison = Make("Prison", tag: "prison");
        GameObject creature = Make("Creature");
        Rigidbody body = creature.AddComponent<Rigidbody>();
        randommove move = creature.AddComponent<randommove>();
        move.fadetime = 3;
        move.wigglepower = 2;
        move.speed = 5;
        Engine.RunFrame();
        Assert.InRange(body.velocity.x, -2, 2);
        Assert.InRange(body.velocity.z, -2, 2);
        AssertAt(0.6f, 0, 0.8f, creature.transform.forward);
        Object.Destroy(prison);
        // Zeroed so the velocity after two frames shows only the chase: (6, 0, 8) is ten times the
        // direction to the player.
        body.velocity = new Vector3();
        Frames(2);
        AssertAt(6, 0, 8, body.velocity);
        Assert.True(creature != null);
        // Alive after two frames since the prison went, gone after the third, matching fadetime 3.
        Engine.RunFrame();
        Assert.True(creature == null);
    }

    ClubEquipScript HeldClub(GameObject clubPickUp)
    {
        GameObject club = Make("Club");
        club.AddComponent<MeshRenderer>();
        ClubEquipScript script = club.AddComponent<ClubEquipScript>();
        script.clubPickUp = clubPickUp;
        return script;
    }

    [Fact]
    public void ClubPickup_TakenWhenThePlayerPressesFire1ThatFrame()
    {
        GameObject pickup = Make("Pickup");
        pickup.AddComponent<MeshRenderer>();
        ClubScript script = pickup.AddComponent<ClubScript>();
        script.destroythis = Make("Hint");
        ClubEquipScript held = HeldClub(pickup);
        script.club = held.gameObject;
        // Fire1 goes down in the frame before the Stay; RunFrame advances the frame count while
        // the held entry keeps the old frame, so GetButtonDown is false and the pickup keeps its
        // renderer.
        Engine.Hold("Fire1");
        Engine.RunFrame();
        Stay(pickup);
        Engine.RunFrame();
        Assert.True(pickup.GetComponent<Renderer>() != null);
        Engine.Release("Fire1");
        // Released and held again with no frame between, so Hold records the current frame and the
        // next Stay sees Fire1 as just pressed.
        Engine.Hold("Fire1");
        Stay(pickup);
        Assert.True(pickup.GetComponent<Renderer>() == null);
        Assert.True(script.destroythis == null);
        Engine.RunFrame();
        Assert.True(held.equiped);
        held.equiped = false;
        Engine.RunFrame();
        Assert.True(held.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void HeldClub_HiddenUntilEquiped()
    {
        ClubEquipScript held = HeldClub(Make("Pickup"));
        Engine.RunFrame();
        Assert.False(held.GetComponent<MeshRenderer>().enabled);
        held.equiped = true;
        Engine.RunFrame();
        Assert.True(held.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void ClubTrigger_DestroysThePickupSoTheHeldClubShows()
    {
        GameObject pickup = Make("Pickup");
        ClubEquipScript held = HeldClub(pickup);
        GameObject trigger = Make("Club trigger");
        trigger.AddComponent<destroyclubtrigger>().club = pickup;
        Engine.RunFrame();
        Enter(trigger);
        Engine.RunFrame();
        Assert.True(pickup == null);
        Assert.True(held.GetComponent<MeshRenderer>().enabled);
    }

    GameObject Carryable(string name, float x)
    {
        GameObject trigger = Make(name + " trigger", x);
        trigger.transform.parent = Make(name, x).transform;
        trigger.AddComponent<Collider>();
        trigger.AddComponent<pickup>().player = player.transform;
        return trigger;
    }

    [Fact]
    public void Carrying_TheFirstCarryableHoldsTheSlotUntilFire1IsReleased()
    {
        GameObject crate = Carryable("Crate", 10), box = Carryable("Box", 20);
        // The static slot is set to the box's Collider before init is added; the asserts then
        // expect the crate, touched first, to be carried and the box left.
        init.carrycollider = box.GetComponent<Collider>();
        Make("Level").AddComponent<init>();
        // The camera at the origin looks at x 1, so its forward is (1, 0, 0); the expected carried
        // position (1.5, 0, 5) is the player's (0, 0, 5) moved 1.5 along it.
        Make("Camera", tag: "MainCamera").transform.LookAt(Make("Target", 1).transform);
        player.transform.position = new Vector3(0, 0, 5);
        // No RunFrame runs in this test, so the frame count never moves and a held Fire1 counts as
        // just pressed in every Stay.
        Engine.Hold("Fire1");
        Stay(crate);
        Stay(box);
        AssertAt(1.5f, 0, 5, crate.transform.parent.position);
        AssertAt(20, 0, 0, box.transform.parent.position);
        Engine.Release("Fire1");
        Stay(box);
        Stay(crate);
        Engine.Hold("Fire1");
        Stay(box);
        AssertAt(1.5f, 0, 5, box.transform.parent.position);
    }

    [Fact]
    public void ClawMachine_GoesDownRisesWithThePrizeAndDropsIt_OncePerPress()
    {
        GameObject prize = Make("Prize");
        Rigidbody body = prize.AddComponent<Rigidbody>();
        body.isKinematic = true;
        GameObject claw = Make("Claw", 0, 2, 0);
        grab grabber = claw.AddComponent<grab>();
        // With movespeed 0.5 and the claw 2 above the prize, the four frames below are expected to
        // bring it down to the origin.
        grabber.movespeed = 0.5f;
        grabber.checkdistance = 0.1f;
        grabber.goalobject = prize.transform;
        grabber.DingAudioObject = Make("Ding");
        AudioSource ding = grabber.DingAudioObject.AddComponent<AudioSource>();
        GameObject trigger = Make("Trigger");
        trigger.transform.parent = Make("Button", 5, 1, 0).transform;
        activatemachine machine = trigger.AddComponent<activatemachine>();
        machine.claw = claw;
        machine.pressdistance = 0.2f;
        Engine.RunFrame();
        Engine.Hold("Fire1");
        // Two stays in the frame Fire1 went down; the button is expected to sink once, from y 1 to
        // 0.8, by pressdistance 0.2.
        Stay(trigger);
        Stay(trigger);
        AssertAt(5, 0.8f, 0, trigger.transform.parent.position);
        Frames(4);
        AssertAt(0, 0, 0, claw.transform.position);
        Frames(2);
        // Two frames later the prize is expected at y 1, and three frames after that the claw is
        // destroyed with the prize at y 2, within 1 of x and z 0, no longer kinematic.
        AssertAt(0, 1, 0, prize.transform.position);
        Frames(3);
        Assert.True(claw == null);
        Assert.Equal(2, prize.transform.position.y, 3);
        Assert.InRange(prize.transform.position.x, -1, 1);
        Assert.InRange(prize.transform.position.z, -1, 1);
        Assert.False(body.isKinematic);
        Assert.True(ding.isPlaying);
    }

    [Fact]
    public void Candy_TakesOneOfItsMaterials()
    {
        Material[] materials = { new Material(), new Material(), new Material() };
        GameObject candy = Make("Candy");
        MeshRenderer mesh = candy.AddComponent<MeshRenderer>();
        candy.AddComponent<candymaterials>().MaterialArray = materials;
        Engine.RunFrame();
        Assert.Contains(mesh.material, materials);
    }

    [Fact]
    public void Particles_RingOfAtMostMaxWhileTheCorpseMovesFastEnough()
    {
        GameObject corpse = Make("Corpse");
        Rigidbody body = corpse.AddComponent<Rigidbody>();
        // The two velocities differ only in z, 1.9 then 2: no particle is expected from the first,
        // only the prefab carrying the tag.
        body.velocity = new Vector3(1, 2, 1.9f);
        particlespawner spawner = Make("Spawner", 0, 5, 0).AddComponent<particlespawner>();
        spawner.corpsebody = corpse;
        spawner.particlefab = Make("Particle", tag: "particle");
        spawner.maxamountofparticles = 2;
        spawner.velocitytospawn = 4;
        spawner.spawnoffset = 0.5f;
        Engine.RunFrame();
        Assert.Single(GameObject.FindGameObjectsWithTag("particle"));
        body.velocity = new Vector3(1, 2, 2);
        Engine.RunFrame();
        // The scene keeps creation order, so index 0 is the prefab, made before the spawner ran,
        // and index 1 the first particle spawned.
        GameObject oldest = GameObject.FindGameObjectsWithTag("particle")[1];
        Frames(2);
        // Skip(1) drops the prefab; two frames later at most maxamountofparticles 2 remain, the
        // oldest is gone, and each lies within 0.87 of the spawner.
        GameObject[] live = GameObject.FindGameObjectsWithTag("particle").Skip(1).ToArray();
        Assert.Equal(2, live.Length);
        Assert.True(oldest == null);
        Assert.All(live, particle => Assert.InRange(Vector3.Distance(particle.transform.position, spawner.transform.position), 0, 0.87f));
    }

    [Theory]
    [InlineData(1, true, false)]
    [InlineData(2, false, true)]
    [InlineData(3, false, false)]
    public void Radio_ClickPlaysTheTrackOfItsState(int state, bool hardcorePlays, bool relaxedPlays)
    {
        Radio radio = Make("Radio").AddComponent<Radio>();
        radio.hardcore = Make("Hardcore");
        radio.relaxed = Make("Relaxed");
        radio.state = state;
        AudioSource hardcore = radio.hardcore.AddComponent<AudioSource>(), relaxed = radio.relaxed.AddComponent<AudioSource>();
        radio.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(hardcorePlays, hardcore.isPlaying);
        Assert.Equal(relaxedPlays, relaxed.isPlaying);
    }

    [Fact]
    public void RelaxedMode_SilencesHardcoreEachFrame()
    {
        GameObject hardcore = Make("Hardcore");
        AudioSource sound = hardcore.AddComponent<AudioSource>();
        Make("Relaxed").AddComponent<relaxedListener>().hardcore = hardcore;
        Engine.RunFrame();
        // One frame of relaxedListener is expected to set the hardcore volume to 0.
        Assert.Equal(0, sound.volume);
    }

    EndButtonScript EndButton()
    {
        GameObject trigger = Make("End trigger");
        trigger.transform.parent = Make("End button", 0, 1, 0).transform;
        EndButtonScript script = trigger.AddComponent<EndButtonScript>();
        script.floor = Make("Floor");
        script.pressdistance = 0.2f;
        return script;
    }

    [Fact]
    public void EndButton_SinksOnceAndRemovesTheFloor()
    {
        EndButtonScript end = EndButton();
        Engine.Hold("Fire1");
        // Two stays in one frame: the button is expected to sink once, to y 0.8, while the floor
        // is destroyed and activated set.
        Stay(end.gameObject);
        Stay(end.gameObject);
        AssertAt(0, 0.8f, 0, end.transform.parent.position);
        Assert.True(end.floor == null);
        Assert.True(end.activated);
    }

    [Fact]
    public void Fade_AlphaRisesOnceTheEndButtonIsActivated()
    {
        EndButtonScript end = EndButton();
        GameObject black = Make("Black");
        SpriteRenderer sprite = black.AddComponent<SpriteRenderer>();
        black.AddComponent<BlackScript>().endButton = end.gameObject;
        Frames(2);
        Assert.Equal(0, sprite.color.a);
        Engine.Hold("Fire1");
        Stay(end.gameObject);
        Frames(3);
        // Activated for three frames, then cleared; after two more frames the alpha is expected at
        // 0.05.
        end.activated = false;
        Frames(2);
        Assert.Equal(0.05f, sprite.color.a, 3);
    }
}
