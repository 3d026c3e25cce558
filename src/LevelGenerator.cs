/*
 * Grows a random cave in mapData from the centre cell outward and shows it as a grid of prefab
 * blocks tinted with each cell's colour. Start generates once and creates the blocks; pressing G
 * regenerates and recolours the same blocks, so the grid size must stay fixed between the two.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelGenerator : MonoBehaviour {
	
	public Transform prefab;
	public int Spacing = 64;
	
	public int MinSize = 5;
	public int MaxSize = 20;
	
	// The width, and height of the level to generate in blocks
	public int LevelBlockWidth = 32;
	public int LevelBlockHeight = 32;
	
	/// <summary>
	/// Chance per expanded cell of reshuffling the direction order; otherwise the order is kept, so
	/// growth tends to continue straight.
	/// </summary>
	public float TurnRatio = 0.5f;
	
	private Color32[] mapData;
		
	// Grey
	private Color32 EMPTY = new Color32(204, 204, 204, 255);

	// Black
	private Color32 FILLED = new Color32(0, 0, 0, 0);

	// Blue
	private Color32 START = new Color32(0, 0, 255, 0);
	
	// Red
	private Color32 END = new Color32(255, 0, 0, 0);
	
	/// <summary>
	/// Filled column by column, so cell (x, y) is at index x * LevelBlockHeight + y, which the
	/// rebuild pass relies on.
	/// </summary>
	private List<Transform> levelBlocks = new List<Transform>();

	private int startX;
	private int startY;
	
	private int endX;
	private int endY;
	
	private int cellCount = 0;
	private int cellx = 0;
	private int celly = 0;
	
	// Use this for initialization
	void Start () 
	{
		mapData = new Color32[LevelBlockWidth * LevelBlockHeight];
		GenerateCave(MinSize, MaxSize, TurnRatio, string.Empty, 0);
		GenerateLevel(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.G))
		{
			GenerateCave (MinSize, MaxSize, TurnRatio, string.Empty, 0);
			GenerateLevel(true);
		}
	}
	
	private void GenerateLevel(bool rebuild)
	{		
		for (int x = 0; x < LevelBlockWidth; ++x){
			for (int y = 0; y < LevelBlockHeight; ++y)
			{
				Color32 pixel = mapData[x + y * LevelBlockWidth];
				
				Transform block;
				
				// Rebuild needs an earlier call with rebuild false and the same width and height,
				// so the list already holds every block.
				if (rebuild)				{ block = levelBlocks[x * LevelBlockHeight + y]; }
				else
				{
					Vector3 position = new Vector3(x * Spacing, 0, -y * Spacing);
			
					block = GameObject.Instantiate(prefab, position, Quaternion.identity) as Transform;
					levelBlocks.Add(block);
				} 

				
				block.gameObject.renderer.material.color = pixel;
			}
		}
	}
	
	public void GenerateCave(int minSize, int maxSize, float turnRatio, string type, int iter)
	{
		
		// The growth loop below runs while p is below this count, so each newly filled cell
		// extends it.
		cellCount = 1;
		
		// Fill the map with open cells
		for (int p = 0; p < mapData.Length; ++p)
		{

			
			mapData[p] = EMPTY;
		}
		
		startX = LevelBlockWidth / 2;
		startY = LevelBlockHeight / 2;
	
		// Set the map with closed cell for where we start generation
		mapData[startX + LevelBlockWidth * startY] = FILLED;
	
		List<int> pathX = new List<int>{startX};
		List<int> pathY = new List<int>{startY};
		
		// Filled cells not yet expanded, counting the current one; AdjacentCells sees 1 when no
		// other branch remains.
		var openPaths = 1;
		
		List<int> directions = new List<int>{0,1,2,3};
		
		directions.Shuffle();
		
		// Direction 0 is +x, 1 is -y, 2 is -x and 3 is +y; the shuffled list sets the order they
		// are tried.
		int[] dirX = new int[]{ 1,  0, -1,  0};
		int[] dirY = new int[]{ 0, -1,  0,  1};
		
		int adjCells = 2;
		
		int newX = 0;
		int newY = 0;
		
		for (int p = 0; p < cellCount; ++p)
		{
			newX = pathX.Pop();
			newY = pathY.Pop();
				
			adjCells = AdjacentCells(openPaths, type);
				
			if (Random.Range(0.0f, 1.0f) < turnRatio) { directions.Shuffle(); }
				
			if (adjCells > 0)
			{
				for(int p0 = 0; p0 < 4; ++p0)
				{						
					int dx = newX + dirX[directions[p0]];
					int dy = newY + dirY[directions[p0]];
				
					// Only in-bounds EMPTY cells are taken, and they are marked FILLED at once, so
					// no cell is queued twice.
					if ((dx >= 0 && dx < LevelBlockWidth) && (dy >= 0 && dy < LevelBlockHeight) && mapData[dx + dy * LevelBlockWidth].Equals(EMPTY))
					{
						pathX.Push(dx);
						pathY.Push(dy);
						mapData[dx + dy * LevelBlockWidth] = FILLED;
						++openPaths;
	
						++cellCount;
						--adjCells;
						
						if (adjCells == 0) { break; }
					}
					
					// Stop once we reach the maxsize cells
					if (cellCount == maxSize) { break; }
				}
				
				if (cellCount == maxSize) { break; }
			}
			
			--openPaths;	
		}
		
		// The retry threshold is minSize - iter, e.g. minSize 5 needs 5 cells first, then any cave
		// after one retry, so the retries end.
		if (cellCount + iter < minSize) {GenerateCave(minSize, maxSize, turnRatio, type, iter+10);}
		else
		{
			// The end is the last cell taken from the path; if only the centre cell was filled,
			// END overwrites START.
			endX = newX;
			endY = newY;
			
			// Start Position
			mapData[startX + startY * LevelBlockWidth] = START;
			// End Position
			mapData[endX + endY * LevelBlockWidth] = END;
		}
	}
	
	/// <summary>
	/// Picks how many neighbours to open; integer Random.Range excludes its maximum. Any type but
	/// THIN or WIDE, including the empty string passed from Start and Update, takes the last
	/// branch.
	/// </summary>
	public int AdjacentCells(int openPaths, string type)
	{
		// long and narrow
		if (type == "THIN")
		{
			if (openPaths > 1)
			{
				switch (Random.Range (0, 7))
				{
					case 0: return 0;
					case 1: return 2;
					default: return 1;
				}
			}
			else
				return 1;

		}
		// short and spread out hallways 
		else if (type == "WIDE")
		{
			if (openPaths > 1)
			{
				switch (Random.Range (0, 4))
				{
					case 0: return 1;
					case 1: return 2;
					case 2: return 3;
					case 3: return 4;
					default: return 1;
				}
			}
			else 
				switch (Random.Range (0, 3))
			{
				case 0: return 1;
				default: return 2;
			}
			
		}
		// long and random width
		else
		{	
			// Odds of 0, 1 and 2 are 1/4, 1/2 and 1/4; on the last open branch 0 is never drawn,
			// so growth continues while free neighbours exist.
			if (openPaths > 1)
			{
				switch (Random.Range (0, 4))
				{
					case 0: return 0;
					case 1: return 1;
					case 2: return 1;
					case 3: return 2;
					default: return 1;
				}
			}
			else 
			switch (Random.Range (0, 4))
			{
				case 0: return 1;
				case 1: return 1;
				case 2: return 1;
				case 3: return 2;
				default: return 1;
			}
		}
	}
}
