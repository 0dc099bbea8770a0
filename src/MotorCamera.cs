/*
 * Keeps the camera following a target each frame, smoothing its yaw towards the target's heading
 * and holding a fixed pitch. It also pulls the camera in when geometry on lineOfSightMask blocks
 * the line from the pivot. Start re-enables following and clears reverse; other code can toggle
 * both statics.
 */
using UnityEngine;


public class MotorCamera : MonoBehaviour {
	
	public Transform target;
	public Transform player;
	public float smooth = 0.3f;
	public float distance = 5.0f;
	public  float Angle = 20.0f;
	public static bool reverse=false;
	private float yVelocity = 0.0f;
	public LayerMask lineOfSightMask = 0;
	private float backAngle=0.0f;
	public static bool followPlayer=false;

	void Start () 
	{
		followPlayer = true;
		reverse = false;

	}


		void Update () 
	{
		
		
		if (!followPlayer)
		{
			return;
		}

		// With reverse off, the yaw gets a 180-degree offset; with reverse on, there is none, so
		// the camera sits on the opposite side of the target.
		if(reverse){
			backAngle = 0;
		}else{
			backAngle = 180;
		}
		float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y+backAngle, ref yVelocity, smooth);
		Vector3 targetPos = target.position;
		targetPos += Quaternion.Euler(50, yAngle, 0) * new Vector3(0, 0, 5);
		transform.eulerAngles = new Vector3(Angle, yAngle, 0);
		// This is the camera's own backward vector. Placing the camera along it from the pivot
		// leaves it facing the pivot.
		Vector3 lookDirection = transform.rotation * -Vector3.forward;
		// Targets without "Bip01" in their name get a pivot 3 units above their origin. "Bip01"
		// targets use the origin itself and set distance to 3.5, and that value stays for later
		// frames.
		if(!target.name.Contains("Bip01")){
			float currentDistance = AdjustLineOfSight(target.position + new Vector3(0, 3, 0), lookDirection);
			transform.position = target.position + new Vector3(0, 3, 0) + lookDirection * currentDistance;
		}else if(target.name.Contains("Bip01")){
				distance = 3.5f;
				float currentDistance = AdjustLineOfSight(target.position + new Vector3(0,0,0), lookDirection);
				transform.position = target.position + new Vector3(0,0,0) + lookDirection * currentDistance;
			}

	}
		
	
	/// <summary>
	/// Returns the distance to the first hit within distance on the masked layers, or distance
	/// itself when nothing is hit. A mask of 0 matches no layers, so no hits occur.
	/// </summary>
	private float AdjustLineOfSight(Vector3 origin, Vector3 direction)
	{
		RaycastHit hit;
		
		if (Physics.Raycast(origin, direction, out hit, distance, lineOfSightMask.value))
			return hit.distance;
		else
			return distance;
	}
			
}
