/*
 * Tracks a character's health, state and weapon: ChangeAttack arms a weapon with maxWeaponUses
 * uses, SpendWeaponUse takes one and falls back to FIST when none remain, and TakeHit lowers
 * health.
 */
using UnityEngine;

public class GJ_CharacterController : MonoBehaviour
{
    public enum PlayerState
    {
        NORMAL,
        INVULN
    }

    public PlayerState curState;
    public GameObject pinata;
    public int health = 10;
    public AttackController.WEAPON_TYPE curWeapon;
    public int weaponUses;
    public int maxWeaponUses = 3;

    public void TakeHit(WeaponTypeBase weapon = null)
    {
        // Without a weapon, a hit costs 1 health.
        health -= weapon != null ? weapon.damage : 1;
    }

    public void ChangeAttack(AttackController.WEAPON_TYPE weapon)
    {
        curWeapon = weapon;
        weaponUses = maxWeaponUses;
    }

    public void SpendWeaponUse()
    {
        if (--weaponUses <= 0)
            curWeapon = AttackController.WEAPON_TYPE.FIST;
    }
}
