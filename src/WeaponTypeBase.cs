/*
 * Ties a weapon to its owning character and damage, 1 by default.
 */
using UnityEngine;

public class WeaponTypeBase : MonoBehaviour
{
    public GJ_CharacterController owner;
    public int damage = 1;
}
