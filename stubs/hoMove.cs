// Stand-in for the hoMove waypoint mover: moves its object forward at speed units a second.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed = 100;

	void Update()
	{
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
}
