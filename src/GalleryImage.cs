using UnityEngine;
using System.Collections;

/// <summary>
/// One gallery picture. The first tap enlarges it to the centre and pauses paging, further taps
/// step through diffImages, and the tap after the last one restores it.
/// </summary>
public class GalleryImage : MonoBehaviour {
	
	[SerializeField]
	private Sprite[] diffImages;
	private int DiffCount;
	private const float width = 12.8f;
	
	[SerializeField]
	private float animTime = 1.0f;
	
	private Sprite defaultSprite;
	private GameObject GalleryRoot;
	private bool isSelected;
	private int selectedFrame;
	private Vector3 defaultPos;

	private Vector3 defaultScale;
	private Vector3 selectedScale = new Vector3(1f, 1f, 1f);

	private SpriteRenderer spriteRenderer;
	
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		defaultSprite = spriteRenderer.sprite;
		// The rest position takes x and z from the parent's local position, which the restore
		// puts back on the strip's current position, and y from this object's world position.
		defaultPos = transform.parent.localPosition;
		defaultPos.y = transform.position.y;
		defaultScale = this.transform.localScale;
		GalleryRoot = GameObject.FindWithTag("GalleryRoot");
	}
	
	// Update is called once per frame
	void Update () {
		// Clicks only advance once the image is selected; the first selection arrives as the
		// "selected" message from GalleryRoot, and the click that made it is not counted again.
		if(isSelected == false || Time.frameCount == selectedFrame) return;
		if(Input.GetMouseButtonDown(0))
		{
			onSelected();
		}
	}

	void selected(){
		onSelected();
	}
	
	void onSelected()
	{	
		if(isSelected == true){
			if(DiffCount < diffImages.Length)
			{
				// DiffCount is the next diff to show; with 2 diffs, taps show diff 0, then diff 1,
				// then restore the image.
				spriteRenderer.sprite = diffImages[DiffCount];
				DiffCount++;
			}else{
			isSelected = false;
			spriteRenderer.sprite = defaultSprite;
			DiffCount = 0;
			iTween.MoveTo (this.gameObject, defaultPos + GalleryRoot.transform.position + new Vector3(0, 0, 1), animTime);
			Hashtable table = new Hashtable();
			table.Add("scale", defaultScale);
			table.Add("time", animTime);
			// Paging resumes only after the shrink finishes.
			table.Add("oncomplete", "OnComplete");
			iTween.ScaleTo (this.gameObject, table);
			}
		}else{
			isSelected = true;
			selectedFrame = Time.frameCount;
			// Swiping stops while this image is enlarged.
			GalleryRoot.SendMessage("stopFlick");
			iTween.MoveTo (this.gameObject, Vector3.zero - new Vector3(0, 0, 1), animTime);
			iTween.ScaleTo (this.gameObject, selectedScale, animTime);
		}
	}

	void OnComplete()
	{
		GalleryRoot.SendMessage("restartFlick");
	}
}
