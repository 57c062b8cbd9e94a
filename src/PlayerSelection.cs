/*
 * Each frame, stretches a rope object between a ceiling object and a pinata, and eases the ceiling
 * toward a target point or an away point, chosen by a flag that ResetPosition clears.
 */
using UnityEngine;

public class PlayerSelection : MonoBehaviour
{
    public DistanceJoint2D distanceJoint;
    public GameObject ceiling;
    public GameObject pinata;
    public GameObject rope;
    public GameObject targetPoint;
    public GameObject awayPoint;
    public Material [] playerMaterials;
    /// <summary>
    /// Starts true, so the ceiling heads to targetPoint until ResetPosition is called.
    /// </summary>
    private bool movingToTarget = true;
    public float lerpSpeed = 5.0f;

    public enum PLAYER_BODY_TPYE
    {
        CHICKEN,
        LAMA
    }



	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        Vector3 ropeAxis = ceiling.transform.position - pinata.transform.position;
        Vector3 midPoint = (ceiling.transform.position + pinata.transform.position) / 2.0f;

        rope.transform.position = midPoint;
        // Only the Y scale follows the joint: a distance of 4 gives a Y scale of 2.
        rope.transform.localScale = new Vector3(rope.transform.localScale.x, distanceJoint.distance / 2.0f, rope.transform.localScale.z);

        Quaternion quat = Quaternion.identity;
        // Fixing forward turns the rope's up axis along ropeAxis, from pinata to ceiling.
        quat.SetLookRotation(Vector3.forward, ropeAxis);
        rope.transform.rotation = quat;

        if (movingToTarget)
        {
            if (Vector3.Distance(ceiling.transform.position, targetPoint.transform.position) > 0.5f)
            {
                // Each frame covers lerpSpeed times deltaTime of the gap (5 × 0.02 = 10%) and
                // stops within 0.5 units.
                ceiling.transform.position = Vector3.Lerp(ceiling.transform.position, targetPoint.transform.position, lerpSpeed * Time.deltaTime);
            }
        }
        else
        {
            if (Vector3.Distance(ceiling.transform.position, awayPoint.transform.position) > 0.5f)
            {
                ceiling.transform.position = Vector3.Lerp(ceiling.transform.position, awayPoint.transform.position, lerpSpeed * Time.deltaTime);
            }
        }

       
    }

    public void ResetPosition()
    {
        ceiling.transform.position = awayPoint.transform.position;
        movingToTarget = false;

    }
}
