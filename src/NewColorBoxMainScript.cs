/*
 * Builds each car's colour-cube grid and forwards taps on cubes. Awake collects each parent in
 * cube together with its descendants into cubes, with entry 0 being the parent itself. The first
 * instance per run numbers every child from 1 within its car and tallies cubes per colour into
 * ColorBoxColliderScript.carAndCubeNum. Combination places one car's children in a grid from
 * startPosition and destroys those for which Controller.GetCarLockedBlockState returns 1. Update
 * passes mouse-up hits on layer 12 to the cube's script.
 */
using UnityEngine;

public class NewColorBoxMainScript : MonoBehaviour {

	public int carNum ;
	public static int currentCarNum;
	public GameObject startPosition;
	public Transform[] cube;
	public Transform[][] cubes;
	public int rowNum=3 ;
	public int columnNum=9;
	public static bool judgeStatic = true;
	public static int maxCubeNum = 1;
	public static bool [,] carAndCube;
	public static int cubeLen = 2;
	public SpriteText text1;
	public SpriteText text2;
	public SpriteText text3;
	public SpriteText text4;
	public SpriteText text5;
	public SpriteText text6;


	// Use this for initialization
	
	public  void Combination( Transform [] cubes  )
	{	

		if(cubes.Length!=0)
		{



			for(int i=0;i!=cubes.Length;i++)
			{

				if(i != 0)
					cubes[i].gameObject.AddComponent<BoxCollider>();

			}


			// The cell step is the first child's collider size times both local scales: size 1,
			// child scale 0.5 and parent scale 2 give a step of 1 unit.
			float cx = cubes[1].gameObject.GetComponent<BoxCollider>().size.x;
			float cy = cubes[1].gameObject.GetComponent<BoxCollider>().size.y;
			cx = Mathf.Abs(cx) * cubes[0].localScale.x * Mathf.Abs(cubes[1].localScale.x) ;
			cy = Mathf.Abs(cy) * cubes[0].localScale.y * Mathf.Abs(cubes[1].localScale.y) ;

			var p = startPosition.transform.position;
			var startpos = startPosition.transform.position;
			int t=1;

			for(int a = 0 ; a != rowNum ;a++)
			{
				p = startpos;

				// Fills rows of columnNum cells left to right, each row cy higher, and stops once
				// every child is placed. Children beyond 3 × 9 = 27 stay unplaced.
				for(int b = 0 ; b != columnNum ; b++)
				{
					
					cubes[t].position = p;

					if(Controller.GetCarLockedBlockState(carNum+1,t-1)==1){

						Destroy(cubes[t].gameObject);
					}
					p.x = p.x + cx;
					t++;
					if(t==cubes.Length)
						break;

				}
				startpos.y = startpos.y + cy;

				if(t == cubes.Length)
					break;
			}
		}
	}

	public void displayColorNum()
	{
		text1.Text = string.Empty+ Controller.GetCollectedBlock()[0];
		text2.Text = string.Empty+ Controller.GetCollectedBlock()[1];
		text3.Text = string.Empty+ Controller.GetCollectedBlock()[2];
		text4.Text = string.Empty+ Controller.GetCollectedBlock()[3];
		text5.Text = string.Empty+ Controller.GetCollectedBlock()[4];
		text6.Text = string.Empty+ Controller.GetCollectedBlock()[5];
	}


	void Awake()
	{

		carNum = 0;
		cubeLen = cube.Length;

		cubes = new Transform [cubeLen][];

		for(int i=0;i!=cubeLen;i++){
			cubes[i]=cube[i].GetComponentsInChildren<Transform>();
		}

		if(cubeLen>0)
		maxCubeNum = cubes[0].Length;
		
		// Done once per run, since repeating it would add the per-colour tallies again.
		if(judgeStatic){

			carAndCube = new bool[cubeLen , maxCubeNum];

			for (int i=0 ; i!=cubeLen ; i++  ) 
			{
				for(int j=1;j!=maxCubeNum;j++)
					carAndCube[i,j] = false; 
					
			}

			int k=1;
			
			for(int i=0;i!=cubeLen;i++){
				for(int j=1 ; j!=cubes[i].Length ;j++){
					// colorNum is one-based, hence the -1 column index.
					int cubeNum = cubes[i][j].GetComponent<ColorBoxColliderScript>().colorNum;
					ColorBoxColliderScript.carAndCubeNum[i,cubeNum-1]++;
					cubes[i][j].GetComponent<ColorBoxColliderScript>().cubeNum = k ;
					k++;
				}
			k=1;
			}



			judgeStatic = false;
		}


	}


	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonUp( 0 ))
		{	
			//從滑鼠發一條線
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition) ;
			
			RaycastHit hit;

			LayerMask layerMask = 1 << 12 ;
			//有射中物件
			if (Physics.Raycast( ray , out hit , 1000 , layerMask))
			{

				hit.transform.GetComponent<ColorBoxColliderScript>().judge = true;


				

			} 
		}

		if (currentCarNum > 0) {
			displayColorNum ();
		}
	}
}
