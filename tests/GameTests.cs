/*
 * Tests the game's scripts on the stubbed Unity scene. The constructor first calls
 * LoadLevel("Test") to empty the scene and pending invokes, then builds a manager, a player whose
 * pinata holds the hit box, and an attacker holding a sword. Hit sends OnCollisionEnter2D to the
 * pinata with a collider on the named layer, tied to a 3-damage weapon of the attacker, and a
 * contact at y = 3. Effects are read back through objects named with (Clone), as the stub's
 * Instantiate names its copies.
 */
using UnityEngine;
using Xunit;
using static Xunit.Assert;

// The stand-in's scene and clock are shared, so the tests sit in one class and run in turn.
public class GameTests
{
    GJ_CharacterController player, attacker;

    public GameTests()
    {
        Application.LoadLevel("Test");
        GJ_GameManager manager = new GameObject("Manager").AddComponent<GJ_GameManager>();
        (manager.audioSource, manager.hitParticle) = (manager.gameObject.AddComponent<AudioSource>(), new GameObject("Particle"));
        player = new GameObject("Player").AddComponent<GJ_CharacterController>();
        GJ_CharacterHitBox hitBox = (player.pinata = new GameObject("Pinata")).AddComponent<GJ_CharacterHitBox>();
        (hitBox.myCharacter, hitBox.hitSfxs, hitBox.hitSplash) = (player, new[] { new AudioClip() }, new GameObject("Splash"));
        attacker = new GameObject("Attacker").AddComponent<GJ_CharacterController>();
        // The attacker starts with a sword and 3 uses.
        attacker.ChangeAttack(AttackController.WEAPON_TYPE.SWORD);
    }

    // Lance finds its weapon on a child, the others on a parent.
    void Hit(string layer)
    {
        GameObject hitter = new GameObject("Hitter") { layer = LayerMask.NameToLayer(layer) };
        WeaponTypeBase weapon = new GameObject("Weapon").AddComponent<WeaponTypeBase>();
        (weapon.owner, weapon.damage) = (attacker, 3);
        if (layer == "Lance")
            weapon.transform.parent = hitter.transform;
        else
            hitter.transform.parent = weapon.transform;
        ContactPoint2D[] contacts = { new ContactPoint2D { point = new Vector2 { y = 3 } } };
        player.pinata.SendMessage("OnCollisionEnter2D", new Collision2D { collider = hitter.AddComponent<Collider2D>(), contacts = contacts });
    }

    static GameObject Clone(string name) => GameObject.Find(name + "(Clone)");

    static GameObject At(float y) => new GameObject("Point") { transform = { position = new Vector3(0, y) } };

    PlayerSelection Rig()
    {
        PlayerSelection rig = new GameObject("Rig").AddComponent<PlayerSelection>();
        (rig.distanceJoint = rig.gameObject.AddComponent<DistanceJoint2D>()).distance = 6;
        (rig.ceiling, rig.pinata, rig.rope, rig.targetPoint, rig.awayPoint) = (At(0), At(-4), At(0), At(8), At(-20));
        return rig;
    }

    [Fact]
    public void TitleLoadsMainThreeSecondsAfterStart()
    {
        new GameObject("Title").AddComponent<TitleScreenMove>();
        Time.PlayFrame(0.5f);
        // Start ran in the first frame; 2.75 s on, the level is still Test, and 0.25 s more, 3 s
        // in all, makes it Main.
        Time.PlayFrame(2.75f);
        Equal("Test", Application.loadedLevelName);
        Time.PlayFrame(0.25f);
        Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void RopeFollowsAndCeilingEasesToTarget()
    {
        PlayerSelection rig = Rig();
        for (int frame = 0; frame < 20; frame++)
            Time.PlayFrame(0.1f);
        Vector3 ceiling = rig.ceiling.transform.position;
        Time.PlayFrame(0.1f);
        Equal(ceiling, rig.ceiling.transform.position);
        // A further frame leaves the ceiling still, so it has settled between 7.5 and 7.99, short
        // of the target at 8.
        InRange(ceiling.y, 7.5f, 7.99f);
        Transform rope = rig.rope.transform;
        // Rope y scale is half the joint distance 6, its y is midway between the ceiling and the
        // pinata at -4, and its up y is the ceiling minus the pinata.
        Equal((3, (ceiling.y - 4) / 2, ceiling.y + 4), (rope.localScale.y, rope.position.y, rope.rotation.up.y));
    }

    [Fact]
    public void ResetPositionSnapsCeilingAway()
    {
        PlayerSelection rig = Rig();
        rig.ResetPosition();
        Time.PlayFrame(0.1f);
        // ResetPosition puts the ceiling right on the away point, with no easing.
        Equal(-20, rig.ceiling.transform.position.y);
    }

    [Theory]
    [InlineData("Sword", 2)]
    [InlineData("Lance", 2)]
    [InlineData("Arrow", 3)]
    public void WeaponHitDamagesAndSpendsSwordAndLanceUses(string layer, int usesLeft)
    {
        Hit(layer);
        // 3 damage takes health from 10 to 7; Sword and Lance hits spend one of the attacker's 3
        // uses, Arrow hits do not.
        Equal((7, usesLeft, AttackController.WEAPON_TYPE.SWORD), (player.health, attacker.weaponUses, attacker.curWeapon));
        Equal(player.pinata.transform, Clone("Particle").transform.parent);
        Equal(3, Clone("Splash").transform.position.y);
    }

    [Fact]
    public void InvulnerableCharacterIgnoresHits()
    {
        player.curState = GJ_CharacterController.PlayerState.INVULN;
        Hit("Sword");
        Equal((10, 3), (player.health, attacker.weaponUses));
        Null(Clone("Splash"));
    }

    [Fact]
    public void ChildAttackerThrottlesSplashAndSound()
    {
        Hit("BoyAttacker");
        Object.Destroy(Clone("Splash"));
        Object.Destroy(Clone("Particle"));
        Hit("BoyAttacker");
        // Two hits leave 8: a hit on this layer costs 1 health, though the weapon deals 3.
        Equal(8, player.health);
        Null(Clone("Splash"));
        // 0.5 s later a splash is made again but no particle; after 1.5 s more, 2 s from the first
        // hit, the particle returns.
        Time.PlayFrame(0.5f);
        Hit("BoyAttacker");
        NotNull(Clone("Splash"));
        Null(Clone("Particle"));
        Time.PlayFrame(1.5f);
        Hit("BoyAttacker");
        NotNull(Clone("Particle"));
    }

    [Fact]
    public void CandyPickupChangesWeaponOnlyForWeaponTags()
    {
        GameObject heart = new GameObject("Heart") { layer = LayerMask.NameToLayer("CandyPickup"), tag = "Heart" };
        player.pinata.SendMessage("OnTriggerEnter2D", heart.AddComponent<Collider2D>());
        GameObject candy = new GameObject("Candy") { layer = heart.layer, tag = "Lance" };
        player.pinata.SendMessage("OnTriggerEnter2D", candy.AddComponent<Collider2D>());
        Equal(AttackController.WEAPON_TYPE.LANCE, player.curWeapon);
        // The heart stays in the scene; the lance candy sets LANCE and is removed.
        Equal((heart, null), (GameObject.Find("Heart"), GameObject.Find("Candy")));
    }

    [Fact]
    public void LastWeaponUseBringsBackTheFist()
    {
        attacker.weaponUses = 1;
        attacker.SpendWeaponUse();
        Equal(AttackController.WEAPON_TYPE.FIST, attacker.curWeapon);
    }
}
