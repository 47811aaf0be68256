/*
 * Drives a gallery strip that pages horizontally. While flicking is allowed, a mouse drag moves
 * the strip by the drag distance. On release the strip either snaps back or moves one page,
 * depending on the distance and direction. Presses and touch ends also raycast at the pointer and
 * send "selected" to the object they hit. stopFlick and restartFlick freeze and resume all of this
 * input handling.
 */
using UnityEngine;
using System.Collections;

public class GalleryRoot : MonoBehaviour {

	private const float width = 12.8f;

	private Hashtable table = new Hashtable();

	[SerializeField]
	private float animTime = 1.0f;

	[SerializeField]
	private int lastPage = 3;

	[SerializeField]
	private float flickInterval;
	private int nowPage;
	private bool isAniming;
	private Vector3 mouseDownPoint;

	private bool canFlick = true;

	public void stopFlick()
	{
			canFlick = false;
	}
	public void restartFlick()
	{
			canFlick = true;
	}

	// Use this for initialization
	void Start () {
		table.Add("time", animTime);
		table.Add("x", nowPage * -width);
		table.Add("oncomplete", "OnComplete");
	}
	
	// Update is called once per frame
	void Update () {
		if(canFlick == false) return;
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{	
			mouseDownPoint = mousePos;
		}

		 // If no press happened this frame, mouseDownPoint still holds the last press point, so
		 // the difference is measured from where the drag began.
		 float diff = mousePos.x - mouseDownPoint.x;

		if(Input.GetMouseButton(0))
		{
				print ("mousePos :" + mousePos);
				print ("diff :" + diff);
				print ("nowPage :" + nowPage);
				// The strip follows the pointer from its page position; on page 1 with a drag of
				// +3, x = -12.8 + 3 = -9.8.
				this.transform.position = new Vector3(nowPage * -width + diff, 0, 0);
		}
		if(Input.GetMouseButtonUp(0))
		{
			// A drag shorter than flickInterval in either direction snaps back to the current
			// page. A longer drag goes to the previous page when it moves right, or to the next
			// page when it moves left.
			if(Mathf.Abs(mouseDownPoint.x - mousePos.x) < flickInterval)
			{
				turnPage();
				return;
			}else if(diff > 0 ){
				goPrevPage();
			}else{
				print("diff > 0 go next page");
				goNextPage();
			}
		}

		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			Vector2 worldPosition = Camera.main.ScreenToWorldPoint(touch.position);
			
			if(touch.phase == TouchPhase.Ended)
			{
				RaycastHit2D hit = Physics2D.Raycast(worldPosition , Vector2.zero);
				if(hit)
				{
					hit.transform.SendMessage("selected");
				}
			}
		}


		// Because a press also raycasts, clicking an image sends it "selected" on the same frame
		// that a drag would start.
		if(Input.GetMouseButtonDown(0))
		{
			print ("mouse down");
			
			Vector2 mousePos2D = mousePos;
			RaycastHit2D hit = Physics2D.Raycast(mousePos2D , Vector2.zero);
			print ("hit : " + hit);
		
			if(hit)
			{
				print ("hit name : " + hit.transform.name);
				hit.transform.SendMessage("selected");
			}
		}
		
	}

	void goNextPage()
	{
		// Pages run 0..lastPage, and at either end the strip snaps back instead of moving further.
		if(nowPage == lastPage)
		{
			turnPage();
		}else{
		nowPage += 1;
		turnPage();
		}
	}
	void goPrevPage()
	{
		if(nowPage == 0)
		{
			turnPage();
		}else{
		nowPage -=1;
		turnPage ();
		}
	}
	void turnPage()
	{
		// nowPage is changed before this call, so the target x is always the page index times
		// -12.8; for example, page 2 gives -25.6.
		iTween.MoveTo(this.gameObject, new Vector3(nowPage * -width, 0, 0), animTime );
	}

	void OnComplete()
	{
		isAniming = false;
	}
}
