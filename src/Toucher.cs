using UnityEngine;

public class Toucher : MonoBehaviour
{
	public int minMove = 20;
	
	public bool isTouching;
	public Vector3 startClickPos;
	public bool isValidTouch;
	
	Vector2 lastPos;
	
	public Camera uiCamera;
	
	void Update()
	{
		// The tolerance always follows the menu's slide threshold plus one pixel.
		minMove = AllMenus.minimumSlide + 1;
		
		//Le a posição atual do mouse
		
		Vector3 mousePos = Input.mousePosition;
		
		//Se ainda estiver indo ok, checa se eh mais q minMove
		
		if (isTouching && isValidTouch)
		if (mousePos.x > startClickPos.x - minMove && mousePos.x < startClickPos.x + minMove && 
			mousePos.y > startClickPos.y - minMove && mousePos.y < startClickPos.y + minMove)
		{
		}
		else isValidTouch = false;
		
		if (Input.GetButton("Click"))
		{
			if (!isTouching)
			{
				startClickPos = Input.mousePosition;
				
				isTouching = true;
				isValidTouch = true;
			}
		}
		else
		if (isTouching)
		{
			//Aqui é onde verificará o toque dos botões!
			
			if (isValidTouch)
				CallRaycast();
			
			isTouching = false;
			isValidTouch = false;
		}
	}
	
	//Chama o raycast que checará o toque dos botões
	
	public void CallRaycast()
	{
		// Falls back to the main camera when no UI camera exists.
		if (!uiCamera && GameObject.Find("CameraUI")) uiCamera = GameObject.Find("CameraUI").GetComponent<Camera>();
		if (!uiCamera) uiCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		
		//Le as posições do mouse
		
		Vector3 clickPosition = Input.mousePosition;
		clickPosition.z = uiCamera.transform.position.z;
		
		Ray ray = uiCamera.ScreenPointToRay(clickPosition);
		
		RaycastHit[] hits;
		// Every collider hit gets OnClicked, so overlapping buttons all react.
		hits = Physics.RaycastAll(ray.origin, ray.direction * 2);
		
		Debug.Log("Toucher Raycast");
		
		for (int i = 0; i < hits.Length; i++)
			hits[i].collider.SendMessage("OnClicked",SendMessageOptions.DontRequireReceiver);
	}
}
