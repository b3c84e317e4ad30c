/*
 * Makes a collectable coin that, when touched by a collider named "Body", tells the LevelManager,
 * plays its sound and flies toward the top-left of the screen while shrinking over 15 frames. It
 * then hides itself and goes back to its original place and scale, ready for ResetGold to show it
 * again. Sky coins also add progress toward achievement 5.
 */
using UnityEngine;

public class Gold : MonoBehaviour {

    public enum GoldType
    {
        Road,
        Sky,
    }

    public GoldType goldType;
    private bool isTrig;
    private Vector3 screenPos;
    private Vector3 stepPos;
    private int moveCount;
    /// <summary>
    /// Number of frames the fly-away animation takes; the per-frame position and scale steps are
    /// divided by it.
    /// </summary>
    private int AllSteps = 15;
    private Vector3 stepScale;
    private Vector3 orgPosition;
    private Vector3 orgScale;

	// Use this for initialization
	void Start () {
        orgPosition = gameObject.transform.position;
        orgScale = gameObject.transform.localScale;
    }

    void OnTriggerEnter(Collider other)
    {
        // Any collider not named "Body" is ignored.
        if (other.name != "Body")
            return;

        GameObject go = GameObject.Find("LevelManager");
        if (go != null)
        {
            go.GetComponent<LevelManager>().GetGold();
        }
        
        screenPos = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // Each frame's step is a fifteenth of the distance in screen space to x 0, y pixelHeight
        // and the camera's near plane depth, so after 15 frames the coin reaches that corner at
        // the near plane.
        stepPos.x = screenPos.x / AllSteps;
        stepPos.y = (screenPos.y - Camera.main.pixelHeight) / AllSteps; //for non screen coordinate
        stepPos.z = (screenPos.z - Camera.main.nearClipPlane) / AllSteps;
        // Taking off 1.1 fifteenths per frame shrinks the scale below zero before the last step.
        // With scale 1, each step removes 0.0733, and after 13 frames the result is under 0.05,
        // where Update clamps it.
        stepScale = gameObject.transform.localScale/AllSteps*1.1f;
        isTrig = true;
        moveCount = 0;
        
        audio.Play();
		
		if(Controller.IsAchievementComplete(5) == false && goldType == GoldType.Sky)
		{
			Data.EarnCoinInSky();
			
			int sum = Data.GetEarnedCoin();
			// Progress is the count of sky coins earned divided by 10, clamped and given as a
			// percent; 3 coins report 30.
			int percentOfAchi = (int)(Mathf.Clamp01((float)sum/10) * 100);
			Controller.CompleteAchievement(5, percentOfAchi);
			Debug.Log("Achievement-Sky Jumper " + percentOfAchi);
		}
    }

    void Update()
    {
        if (isTrig == true)
        {
            screenPos -= stepPos;
            gameObject.transform.position = Camera.main.ScreenToWorldPoint(screenPos);
            gameObject.transform.localScale -= stepScale;
            if (gameObject.transform.localScale.x < 0.05f)
            {
                gameObject.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            }
            moveCount++;

            // On the last step the collider and renderer are switched off so the coin can't be
            // collected again, and its transform is restored so ResetGold only has to enable them.
            if (moveCount == AllSteps)
            {
                collider.enabled = false;
                renderer.enabled = false;
                isTrig = false;
                gameObject.transform.position = orgPosition;
                gameObject.transform.localScale = orgScale;
            }
        }
    }

    public void ResetGold()
    {
        isTrig = false;
        collider.enabled = true;
        renderer.enabled = true;
        gameObject.transform.position = orgPosition;
        gameObject.transform.localScale = orgScale;
    }
}
