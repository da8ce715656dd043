// Does the engine's part for one play of the level: creates the objects, adds the real scripts,
// sends the events and runs the frames, then prints what each script did, read from the objects.
using System;
using UnityEngine;

// Tagged Player; its Collider is what every trigger message below passes, standing for the player
// touching that trigger.
GameObject player = Make("Player", 2, 0, 0, "Player");
Collider playerCollider = player.AddComponent<Collider>();
Make("Camera", 2, 1, 0, "MainCamera");
// AddComponent runs Awake at once; Start waits for the next RunFrame, which calls it once on each
// script not yet started, before any Update.
Make("Level").AddComponent<init>();

// The sliding door.
GameObject door = Make("Door", 0, 0, 5);
AudioSource doorSound = door.AddComponent<AudioSource>();
DoorScript doorScript = door.AddComponent<DoorScript>();
doorScript.openDoor = Make("DoorOpen", 0, 3, 5);
doorScript.doorCollider = Make("DoorBlock", 0, 0, 5);
Collider doorBlock = doorScript.doorCollider.AddComponent<Collider>();
// One frame first, so the door's scripts have had Start before OnTriggerEnter arrives.
Engine.RunFrame();
// SendMessage calls OnTriggerEnter on each component of the door that has it, with the player's
// Collider as argument.
door.SendMessage("OnTriggerEnter", playerCollider);
Frames(3);
// Vector3 is a struct, so this keeps the position after 3 frames while the door may go on moving.
Vector3 doorAfter3 = door.transform.position;
Frames(10);
Console.WriteLine($"door: at {doorAfter3} after 3 frames, {door.transform.position} after 13, slide sound playing {doorSound.isPlaying}, blocker enabled {doorBlock.enabled}");

// The club: picked up with Fire1, then the club trigger removes the pickup.
GameObject clubPickup = Make("ClubPickup", 4, 0, 2);
clubPickup.AddComponent<MeshRenderer>();
ClubScript clubScript = clubPickup.AddComponent<ClubScript>();
clubScript.destroythis = Make("ClubHint");
clubScript.club = Make("HeldClub");
MeshRenderer heldMesh = clubScript.club.AddComponent<MeshRenderer>();
ClubEquipScript heldClub = clubScript.club.AddComponent<ClubEquipScript>();
heldClub.clubPickUp = clubPickup;
Engine.RunFrame();
bool hiddenBefore = !heldMesh.enabled;
// Hold records the current frame, so GetButtonDown is true for the OnTriggerStay sent before the
// next RunFrame; that RunFrame advances the frame count, after which Fire1 is held but no longer
// just pressed.
Engine.Hold("Fire1");
clubPickup.SendMessage("OnTriggerStay", playerCollider);
Engine.RunFrame();
Engine.Release("Fire1");
// The stub's == treats a destroyed object as null, so a destroyed hint prints true here.
Console.WriteLine($"club pickup: renderer gone {clubPickup.GetComponent<Renderer>() == null}, hint destroyed {clubScript.destroythis == null}, held club equiped {heldClub.equiped}");
Console.WriteLine($"held club: hidden before {hiddenBefore}, shown now {heldMesh.enabled}");
GameObject clubTrigger = Make("ClubTrigger");
clubTrigger.AddComponent<destroyclubtrigger>().club = clubPickup;
// The trigger's club field is the pickup itself, so the check below shows whether entering the
// trigger destroyed it.
clubTrigger.SendMessage("OnTriggerEnter", playerCollider);
Engine.RunFrame();
Console.WriteLine($"club trigger: pickup destroyed {clubPickup == null}, held club shown {heldMesh.enabled}");

// Carrying: the crate takes the slot, the box touched meanwhile stays.
GameObject crate = Carryable("Crate", 6), box = Carryable("Box", 7);
Engine.Hold("Fire1");
// Crate, then box, both in the frame in which Fire1 went down, so both stays see it as just
// pressed and the order decides which reaches the slot first.
crate.SendMessage("OnTriggerStay", playerCollider);
box.SendMessage("OnTriggerStay", playerCollider);
Engine.Release("Fire1");
// One more stay after Release, so the slot check below reads init.carrycollider, a static field,
// once Fire1 is up.
crate.SendMessage("OnTriggerStay", playerCollider);
Console.WriteLine($"carrying: crate at {crate.transform.parent.position}, box still at {box.transform.parent.position}, slot empty after release {init.carrycollider == null}");

// The radio, set to the relaxed track.
Radio radio = Make("Radio").AddComponent<Radio>();
radio.hardcore = Make("Hardcore");
AudioSource hardcore = radio.hardcore.AddComponent<AudioSource>();
radio.relaxed = Make("Relaxed");
AudioSource relaxed = radio.relaxed.AddComponent<AudioSource>();
radio.relaxed.AddComponent<relaxedListener>().hardcore = radio.hardcore;
// Set before the click; OnMouseDown comes before any RunFrame, so no Start of the radio has run
// yet.
radio.state = 2;
radio.gameObject.SendMessage("OnMouseDown");
Engine.RunFrame();
Console.WriteLine($"radio: state {radio.state}, relaxed playing {relaxed.isPlaying}, hardcore playing {hardcore.isPlaying}");
Console.WriteLine($"relaxed mode: hardcore volume {hardcore.volume}");

// The claw machine and its candy prize.
GameObject candy = Make("Candy", 10, 1, 5);
candy.AddComponent<Rigidbody>().isKinematic = true;
candy.AddComponent<MeshRenderer>();
candy.AddComponent<candymaterials>().MaterialArray = new[] { new Material { name = "red" }, new Material { name = "green" }, new Material { name = "blue" } };
grab claw = Make("Claw", 10, 3, 5).AddComponent<grab>();
claw.movespeed = 0.25f;
claw.checkdistance = 0.3f;
claw.goalobject = candy.transform;
claw.DingAudioObject = Make("Ding");
AudioSource ding = claw.DingAudioObject.AddComponent<AudioSource>();
GameObject clawButton = Make("ClawButton", 9, 1, 0);
activatemachine machine = Make("ClawButtonTrigger").AddComponent<activatemachine>();
machine.transform.parent = clawButton.transform;
machine.claw = claw.gameObject;
machine.pressdistance = 0.1f;
Engine.RunFrame();
Console.WriteLine($"candy: material {candy.GetComponent<Renderer>().material.name}, of red, green, blue");
Engine.Hold("Fire1");
machine.gameObject.SendMessage("OnTriggerStay", playerCollider);
Engine.Release("Fire1");
int clawFrames = 0;
// Runs until the claw reads as null, that is destroyed, or for at most 100 frames; clawFrames
// counts the frames run, so a claw destroyed in the third frame leaves it at 3.
for (; claw != null && clawFrames < 100; clawFrames++) Engine.RunFrame();
Console.WriteLine($"claw machine: button at {clawButton.transform.position}, claw gone {claw == null} after {clawFrames} frames, candy dropped at {candy.transform.position}, kinematic {candy.GetComponent<Rigidbody>().isKinematic}, ding playing {ding.isPlaying}");

// The prison: its prisoners are the creatures; the good button frees them.
Make("PrisonBars", 0, 0, 30, "prison");
// Tagged prisoner, with a Collider for the kill zone and a Rigidbody whose velocity is printed.
GameObject creature1 = Creature("Creature1", -1), creature2 = Creature("Creature2", 1);
GameObject prisonDoor = Make("PrisonDoor", 0, 0, 28);
AudioSource prisonDoorSound = prisonDoor.AddComponent<AudioSource>();
DoorScriptPrison prisonDoorScript = prisonDoor.AddComponent<DoorScriptPrison>();
prisonDoorScript.openDoor = Make("PrisonDoorOpen", 0, 3, 28);
prisonDoorScript.doorCollider = Make("PrisonDoorBlock", 0, 0, 28);
prisonDoorScript.doorCollider.AddComponent<Collider>();
// Only Creature1 is the door's prisoner; Creature2 is the one sent into the kill zone.
prisonDoorScript.prisoner = creature1;
Button goodButton = Make("GoodButton", -2, 1, 27, "button").AddComponent<Button>();
goodButton.goodeffect = true;
goodButton.Destroyifactivated = Make("ButtonSign");
Make("BadButton", 2, 1, 27, "button").AddComponent<Button>();
GameObject killZone = Make("KillZone", 3, 0, 32);
killZone.AddComponent<destroyprisonertrigger>();
Frames(2);
Console.WriteLine($"creatures: while the prison stands, Creature1 at velocity {creature1.GetComponent<Rigidbody>().velocity} facing {creature1.transform.forward}");
// Entered while the prison stands; shutAt keeps the position three frames later.
prisonDoor.SendMessage("OnTriggerEnter", playerCollider);
Frames(3);
Vector3 shutAt = prisonDoor.transform.position;
goodButton.gameObject.SendMessage("OnTriggerEnter", playerCollider);
Console.WriteLine($"buttons: prisons left {Count("prison")}, prisoners left {Count("prisoner")}, buttons left {Count("button")}, sign destroyed {goodButton.Destroyifactivated == null}");
// A prisoner's Collider, then the player's, so the line below shows which of the two the zone
// destroys.
killZone.SendMessage("OnTriggerEnter", creature2.GetComponent<Collider>());
killZone.SendMessage("OnTriggerEnter", playerCollider);
Console.WriteLine($"kill zone: Creature2 destroyed {creature2 == null}, player kept {player != null}");
prisonDoor.SendMessage("OnTriggerEnter", playerCollider);
Frames(3);
Console.WriteLine($"prison door: shut at {shutAt} while the prison stood, now at {prisonDoor.transform.position}, slide sound playing {prisonDoorSound.isPlaying}");
Vector3 chaseVelocity = creature1.GetComponent<Rigidbody>().velocity;
// With the three frames above, five frames have run since the good button, equal to fadetime.
Frames(2);
Console.WriteLine($"creatures: chasing, Creature1 at velocity {chaseVelocity} after 3 frames; after 5 (fadetime), prisoners left {Count("prisoner")}");

// The corpse's particles, while it tumbles and once it rests.
GameObject corpse = Make("Corpse", 0, 0, 40);
corpse.AddComponent<Rigidbody>().velocity = new Vector3(2, 3, 1);
particlespawner spawner = Make("Spawner", 0, 1, 40).AddComponent<particlespawner>();
spawner.corpsebody = corpse;
spawner.particlefab = Make("Particle", 0, -10, 0, "particle");
spawner.maxamountofparticles = 3;
spawner.velocitytospawn = 5;
spawner.spawnoffset = 0.5f;
Frames(4);
// Stopped, so the last two frames show the spawner with the corpse at rest.
corpse.GetComponent<Rigidbody>().velocity = new Vector3();
Frames(2);
// The prefab carries the particle tag too.
Console.WriteLine($"particles: {Count("particle") - 1} alive after 4 frames tumbling (at most 3) and 2 at rest");

// The end button and the fade to black.
GameObject endButton = Make("EndButton", 0, 1, 50);
EndButtonScript endScript = Make("EndTrigger").AddComponent<EndButtonScript>();
endScript.transform.parent = endButton.transform;
endScript.floor = Make("Floor", 0, 0, 50);
endScript.pressdistance = 0.2f;
GameObject black = Make("Black");
SpriteRenderer sprite = black.AddComponent<SpriteRenderer>();
black.AddComponent<BlackScript>().endButton = endScript.gameObject;
Frames(5);
Engine.Hold("Fire1");
// Two stays in one frame with Fire1 just pressed; EndButton_SinksOnceAndRemovesTheFloor uses the
// same height and pressdistance and expects the button at y 0.8 after both.
endScript.gameObject.SendMessage("OnTriggerStay", playerCollider);
endScript.gameObject.SendMessage("OnTriggerStay", playerCollider);
Engine.Release("Fire1");
Console.WriteLine($"end button: at {endButton.transform.position}, floor destroyed {endScript.floor == null}, activated {endScript.activated}");
Frames(50);
Console.WriteLine($"fade: sprite alpha {sprite.color.a:F2} after 50 frames");

// The GameObject constructor adds the object to the scene with a Transform, so only tag and
// position are set here.
GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
{
    GameObject gameObject = new GameObject(name);
    gameObject.tag = tag;
    gameObject.transform.position = new Vector3(x, y, z);
    return gameObject;
}

void Frames(int count)
{
    for (int i = 0; i < count; i++) Engine.RunFrame();
}

// Counts only live objects, since Destroy takes a GameObject out of the scene at once.
int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

// A carryable object, and the trigger child that carries it.
GameObject Carryable(string name, float x)
{
    // The trigger sits at its parent's x with a Collider and a pickup script given the player's
    // Transform.
    GameObject trigger = Make(name + "Trigger", x);
    trigger.transform.parent = Make(name, x).transform;
    trigger.AddComponent<Collider>();
    trigger.AddComponent<pickup>().player = player.transform;
    return trigger;
}

GameObject Creature(string name, float x)
{
    GameObject creature = Make(name, x, 0, 31, "prisoner");
    creature.AddComponent<Collider>();
    creature.AddComponent<Rigidbody>();
    randommove move = creature.AddComponent<randommove>();
    move.fadetime = 5;
    move.wigglepower = 1;
    move.speed = 2;
    return creature;
}
