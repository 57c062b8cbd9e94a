// The start: does Unity's part, building the scenes and playing frames.
using UnityEngine;

// TitleScreenMove is given half-second frames until the level reads Main; LoadLevel empties the
// scene, so everything below is built only after this loop ends.
new GameObject("Title").AddComponent<TitleScreenMove>();
while (Application.loadedLevelName != "Main")
    Time.PlayFrame(0.5f);
Debug.Log("Loaded " + Application.loadedLevelName);

// Awake runs inside AddComponent, so GJ_GameManager.instance points at this manager as soon as the
// line returns.
GJ_GameManager manager = new GameObject("Manager").AddComponent<GJ_GameManager>();
(manager.audioSource, manager.hitParticle) = (manager.gameObject.AddComponent<AudioSource>(), new GameObject("Particle"));
GJ_CharacterController player = new GameObject("Chicken").AddComponent<GJ_CharacterController>();
// The pinata carries the hit box and later takes the messages below.
GJ_CharacterHitBox hitBox = (player.pinata = new GameObject("Pinata")).AddComponent<GJ_CharacterHitBox>();
(hitBox.myCharacter, hitBox.hitSfxs, hitBox.hitSplash) = (player, new[] { new AudioClip() }, new GameObject("Splash"));
PlayerSelection rig = player.gameObject.AddComponent<PlayerSelection>();
(rig.distanceJoint, rig.ceiling, rig.pinata, rig.rope, rig.awayPoint) = (hitBox.gameObject.AddComponent<DistanceJoint2D>(), new GameObject("Ceiling"), player.pinata, new GameObject("Rope"), new GameObject("Away"));
rig.targetPoint = new GameObject("Target") { transform = { position = new Vector3(0, 5) } };
// Sixty frames of 1/60 s, one second of play, let every script's Start and Update run.
for (int frame = 0; frame < 60; frame++)
    Time.PlayFrame(1 / 60f);

GameObject candy = new GameObject("Candy") { layer = LayerMask.NameToLayer("CandyPickup"), tag = "Sword" };
// SendMessage reaches every component on the pinata with the candy's collider.
player.pinata.SendMessage("OnTriggerEnter2D", candy.AddComponent<Collider2D>());
Debug.Log("Picked up a " + player.curWeapon);
GameObject sword = new GameObject("Sword") { layer = LayerMask.NameToLayer("Sword") };
sword.AddComponent<WeaponTypeBase>().owner = player;
// The sword is owned by the player itself, and its one contact point stays at the origin.
player.pinata.SendMessage("OnCollisionEnter2D", new Collision2D { collider = sword.AddComponent<Collider2D>(), contacts = new ContactPoint2D[1] });
Debug.Log("Health after a sword hit: " + player.health + "; ceiling at y = " + rig.ceiling.transform.position.y);
