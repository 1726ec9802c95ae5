/*
 * Shows this label and sizes it to its parent's collider bounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetLabel : MonoBehaviour
{
	public void Init()
	{
		gameObject.SetActive(true);
		var targetCollider = transform.parent.GetComponent<Collider>();
		// Y gets the height-to-width ratio; the whole scale follows the bounds' diagonal.
		transform.localScale = new Vector3(1, targetCollider.bounds.size.y / targetCollider.bounds.size.x, 1) *
		                       targetCollider.bounds.size.magnitude * 0.7f;
	}
}
