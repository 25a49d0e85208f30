using UnityEngine;

namespace ParticleFX03 {
	/// <summary>
	/// Spins its object at a constant rate around each axis.
	/// </summary>
	public class Rotating : MonoBehaviour {
	
		public Vector3 rotationSpeed = Vector3.zero; ///// degrees per second on each axis
		public Space relativeTo = Space.Self;
	
		// Update is called once per frame
		void Update () {
			transform.Rotate( rotationSpeed * Time.deltaTime , relativeTo );
		}

		/// <summary>
		/// Applies time seconds of rotation at once, independent of frame time.
		/// </summary>
		public void ForcedRotation (float time) {			
			transform.Rotate( rotationSpeed * time , relativeTo );
		}		
	}
}
