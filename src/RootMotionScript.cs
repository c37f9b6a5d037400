using UnityEngine;


[RequireComponent(typeof(Animator))]


public class RootMotionScript : MonoBehaviour {

	void OnAnimatorMove () {	
		// we implement this function to override the default root motion.
		// this allows us to modify the positional speed before it's applied.
		
		
		Animator anim =GetComponent<Animator>();

		if (anim) {
			
			Vector3 newPosition = transform.position;

			newPosition.z += anim.GetFloat("Running") * Time.deltaTime * 1;
			
			transform.position = newPosition;
		}
		
	}
}
