using UnityEngine;

public class VectorUtil 
{
	public VectorUtil()
	{
	}
	
	// Checks whether the target is within the given distance and inside a cone in front of the source
	public static bool RayCastInsideCone(float maxDist, Vector3 sourcePos, Quaternion sourceRotation, GameObject target)
	{
		// The offset is flattened to the XZ plane, so height difference does not affect the
		// distance test.
		Vector3 targetVec = target.transform.position - sourcePos;
		targetVec.y = 0;
		
		float sqDist = targetVec.sqrMagnitude;
	
		// Comparing squared lengths avoids a square root.
		if (sqDist < maxDist*maxDist)
		{
			targetVec.Normalize();
			// The forward direction is the source rotation applied to the local Y axis.
			Vector3 sourceVector = sourceRotation*new Vector3(0f, 1.0f, 0f);
			
			sourceVector.Normalize();
			
			// if the angle of the target is within 30 degree cone of the source
			if (Vector3.Dot(sourceVector,targetVec) >= 0.85f)
			{
				// raycast to the target and see if we hit it
				RaycastHit hitInfo;
				 
				if(Physics.Raycast(sourcePos, target.transform.position - sourcePos, out hitInfo, maxDist))
				{
					// Only counts when the first collider hit belongs to the target object itself.
					if (target.GetInstanceID() == hitInfo.collider.gameObject.GetInstanceID())
					{
						return true;
					}
				}
			}
		}
		
		return false;						
	}
}
