/*
 * Virtual joystick. The first pointer down fixes an origin, dragging that pointer sets a unit
 * direction from the origin to the finger, and releasing it resets the direction to zero.
 * GetDirection moves the output toward that direction by smoothing on each call.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleTouchPad : MonoBehaviour,IPointerDownHandler, IPointerUpHandler, IDragHandler
{ 		
	public float smoothing;

	private Vector2 origin;
	private Vector2 direction;
	private Vector2 smoothDirection;
	private bool touched;
	private int touchedID;

	void Awake ()
	{
		direction = Vector2.zero;
	}
	
	public void OnPointerDown (PointerEventData data)
	{
		// Other fingers are ignored while one is held, so a second touch cannot take over.
		if (!touched)
		{
			touched = true;
			touchedID = data.pointerId;
			origin = data.position;
		}
	}
	
	public void OnDrag (PointerEventData data){
		if (touchedID == data.pointerId)
		{
			Vector2 currentPosition = data.position;
			Vector2 directionRaw = currentPosition - origin;
			direction = directionRaw.normalized;
		}
	}
	
	public void OnPointerUp (PointerEventData data)
	{
		if (touchedID == data.pointerId)
		{
			direction = Vector2.zero;
			touched = false;
		}
	}
	
	public Vector2 GetDirection (){
		// With smoothing 0.2, reaching full speed from rest takes five calls.
		smoothDirection = Vector2.MoveTowards(smoothDirection, direction, smoothing);
		return smoothDirection;
	}
	
}
