/*
 * Handles 2D collisions and triggers on a character's hit box, sorting them by the layer name of
 * the other collider. Weapon-layer collisions play a random hit sound, spawn a particle parented
 * to myCharacter.pinata, pass the weapon to myCharacter.TakeHit and place hitSplash at the first
 * contact point. Sword and lance hits also spend one use of the attacker's weapon. BoyAttacker
 * collisions are throttled by two flags that Invoke clears after delays, while candy-pickup
 * triggers switch the character's attack by tag.
 */
using UnityEngine;

public class GJ_CharacterHitBox : MonoBehaviour
{

    public GJ_CharacterController myCharacter;
    public AudioClip[] hitSfxs;
    public GameObject hitSplash;
    /// <summary>
    /// Seconds that preventHit stays set after a BoyAttacker splash. Only the splash is throttled
    /// by it.
    /// </summary>
    public float hitTimer = 0.5f;
    bool preventHit = false;
    bool hitOnce = false;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log(LayerMask.LayerToName(collision.collider.gameObject.layer));
        // This check comes before the layer lookup, so an INVULN character ignores every
        // collision, including its sound and splash.
        if (myCharacter.curState == GJ_CharacterController.PlayerState.INVULN)
            return;
        switch (LayerMask.LayerToName(collision.collider.gameObject.layer))
        {
            case "Sword":
                PlaySFXs();
                // Sword finds the weapon in the collider's parents, while Lance finds it in the
                // collider's children. GetComponentInParent also checks the collider's own object.
                myCharacter.TakeHit(collision.collider.gameObject.GetComponentInParent<WeaponTypeBase>());
                collision.collider.gameObject.GetComponentInParent<WeaponTypeBase>().owner.SpendWeaponUse();
                Instantiate(hitSplash, new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y), Quaternion.identity);
                break;
            case "Lance":
                PlaySFXs();
                myCharacter.TakeHit(collision.collider.gameObject.GetComponentInChildren<WeaponTypeBase>());
                collision.collider.gameObject.GetComponentInChildren<WeaponTypeBase>().owner.SpendWeaponUse();
                Instantiate(hitSplash, new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y), Quaternion.identity);
                break;
            case "Fist":
            // Fist and Arrow share one branch and, unlike Sword and Lance, spend no weapon use.
            case "Arrow":
                PlaySFXs();
                myCharacter.TakeHit(collision.collider.gameObject.GetComponentInParent<WeaponTypeBase>());
                Instantiate(hitSplash, new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y), Quaternion.identity);
                break;
            case "BoyAttacker":
                PlaySFXs(true);
                // TakeHit runs on every BoyAttacker collision. Only the sound, particle and splash
                // are throttled.
                myCharacter.TakeHit();
                if (!preventHit)
                {
                    Instantiate(hitSplash, new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y), Quaternion.identity);
                    preventHit = true;
                    Invoke("DisablePreventHit", hitTimer);
                }
                break;

        }
    }
    /// <summary>
    /// With kids true, the sound and particle play at most once per 2 seconds, for example hits at
    /// 0s, 1s and 2.5s give effects at 0s and 2.5s.
    /// </summary>
    void PlaySFXs(bool kids = false)
    {
        if (!kids)
        {
            GJ_GameManager.instance.audioSource.PlayOneShot(hitSfxs[Random.Range(0, hitSfxs.Length)], GJ_GameManager.instance.sfxVolume);
            GameObject hitParticle = Instantiate(GJ_GameManager.instance.hitParticle, myCharacter.pinata.transform.position, Quaternion.identity) as GameObject;
            hitParticle.transform.parent = myCharacter.pinata.transform;
        }
        else
        {
            if (!hitOnce)
            {
                hitOnce = true;
                // Invoke looks up ResetHit by its string name, so the string must match the method
                // name.
                Invoke("ResetHit", 2.0f);
                GJ_GameManager.instance.audioSource.PlayOneShot(hitSfxs[Random.Range(0, hitSfxs.Length)], GJ_GameManager.instance.sfxVolume);
                GameObject hitParticle = Instantiate(GJ_GameManager.instance.hitParticle, myCharacter.pinata.transform.position, Quaternion.identity) as GameObject;
                hitParticle.transform.parent = myCharacter.pinata.transform;
            }
        }
    }
    void DisablePreventHit()
    {
        preventHit = false;
    }
    void ResetHit()
    {
        hitOnce = false;
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        switch (LayerMask.LayerToName(col.gameObject.layer))
        {
            case "CandyPickup":
                // Tags other than Bow, Lance and Sword match no case, so the pickup is left in
                // place.
                switch (col.tag)
                {
                    case "Bow":
                        myCharacter.ChangeAttack(AttackController.WEAPON_TYPE.BOW);
                        Destroy(col.gameObject);
                        break;
                    case "Lance":
                        myCharacter.ChangeAttack(AttackController.WEAPON_TYPE.LANCE);
                        Destroy(col.gameObject);
                        break;
                    case "Sword":
                        myCharacter.ChangeAttack(AttackController.WEAPON_TYPE.SWORD);
                        Destroy(col.gameObject);
                        break;
                }
                break;
        }
    }
}
