/*
 * Declares the four weapon kinds, with FIST as the default value.
 */
using UnityEngine;

public class AttackController : MonoBehaviour
{
    public enum WEAPON_TYPE
    {
        FIST,
        SWORD,
        LANCE,
        BOW
    }
}
