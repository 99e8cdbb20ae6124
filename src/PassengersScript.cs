/// <summary>
/// Sets the look-at flag and sets canWalk on the Animator of every child, so all of this object's
/// passengers start walking.
/// </summary>
[System.Serializable]
public class PassengersScript : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void StartMovingInBus()
	{
        GameConstants.canLookAt = true;
        System.Int32 i;
        i = 0;
        while (i < transform.childCount)
        {
            ((UnityEngine.Animator) transform.GetChild(i).GetComponent(typeof(UnityEngine.Animator))).SetBool("canWalk", true);
            ++i;
        }
	}
}
