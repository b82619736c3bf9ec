using UnityEngine;


namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        // A simple script to move the attached object to the position of the user's
        // mouse click, placing it a given distance off the surface

        public GameObject setTargetOn; // The object to send the message SetTarget to, whenever a different target is selected

        public float surfaceOffset = 1.5f; // How far away from the hit surface to set the target

        private void Update()
        {
            
			if (!Input.GetMouseButtonDown(0))
                return;

            
			// Needs a camera tagged MainCamera.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Uses 3D physics, so only 3D colliders are hit; a miss leaves the object where it is.
            if (!Physics.Raycast(ray, out hit))
                return;

            // Offset along the surface normal; with 1.5 on an upward-facing floor, the target sits
            // 1.5 units above the hit.
            transform.position = hit.point + hit.normal * surfaceOffset;

            
			if (setTargetOn != null)
                setTargetOn.SendMessage("SetTarget", transform);

        }


    }
}
