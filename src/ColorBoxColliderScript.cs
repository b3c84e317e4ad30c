using UnityEngine;

// A colour block of a car's grid (layer 12): a click places one collected block of its colour.
public class ColorBoxColliderScript : MonoBehaviour {

	public static int carNum;
	public static int[,] carAndCubeNum = new int[4, 6];
	public int colorNum;
	public int cubeNum;
	public bool judge;

	void Update () {
		if(!judge)
			return;
		judge = false;
		// Grids are for cars 1..4, grid index car - 1.
		if(carNum < 1 || Controller.GetCollectedBlock()[colorNum - 1] <= 0)
			return;
		Controller.UseBlock(colorNum - 1, 1);
		Controller.SetCarLockedBlockState(carNum, cubeNum - 1, 1);
		Destroy(gameObject);

		// A full grid opens the car.
		int total = 0, placed = 0;
		for(int i = 0; i < 6; i++)
			total += carAndCubeNum[carNum - 1, i];
		for(int i = 0; i < total; i++)
			placed += Controller.GetCarLockedBlockState(carNum, i);
		if(placed >= total){
			Controller.SetCarLockState(carNum, 1);
			MainMenuUIDatabaseScript.setCarUnlockStatus(carNum, true);
		}
	}
}
