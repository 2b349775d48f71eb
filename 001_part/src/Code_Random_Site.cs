/*
 * Spins three two-image reels to pick a site. While gameEnd is false, Update calls StartAction
 * each frame, which moves every running reel's images, recycles the one passing 0.94 with the next
 * "Sites/site0" texture and advances that reel's counter. Reels stop in order 1, 2, 3, each when
 * ring and its counter meet a random target. The last stop calls StopAction, which restores the
 * confirm button texture and saves the three counters into the current PlayerData through
 * PlayerSave.alterPlayer.
 */
using UnityEngine;
using iGUI;

public class Code_Random_Site : MonoBehaviour 
{
	public iGUIButton button_sure;
	public iGUIImage image0,image1,image2,image3,image4,image5;
	public iGUICode_MainScene mainSceneHandle;
	public bool isOver;
	public bool gameEnd;
	int ring=0;
	public bool goOn=true;
	/// <summary>
	/// Reel counters step 1 to 9 and then loop back to 0, and each value is appended to
	/// "Sites/site0" to name the texture loaded.
	/// </summary>
	int url1=1;
	int url2=1;
	int url3=1;
	int Random1=11;
	int Random2=11;
	int Random3=11;
	bool begin1=true;
	bool begin2=true;
	bool begin3=true;
	float speed=0.03f;

	void Start () 
	{
		Random1 = Random.Range(0,10);
		gameEnd = true;
		isOver = true;
	}
	
	void Update () 
	{
		if(!gameEnd)
		{
			StartAction();
		}
	}
	
	public void StartAction()
	{
		// A running reel's counter goes back to 0 after 9; a stopped reel keeps the value it shows.
		if(begin1&&url1==9)
		{
			url1=0;
		}
		if(begin2&&url2==9)
		{
			url2=0;
		}
		if(begin3&&url3==9)
		{
			url3=0;
		}
		if(begin1)
		{
			image0.setY(image0.positionAndSize.y+speed);
			image1.setY(image1.positionAndSize.y+speed);
			// Each image moves 0.03 per frame. When one passes 0.94, it returns to 0.1 and its
			// partner goes to 0.52, which the partner passes after about 15 frames (0.52 + 15 ×
			// 0.03 = 0.97), so the two images wrap alternately.
			if(image0.positionAndSize.y>0.94f)
			{
				image0.setY(0.1f);
				image1.setY(0.52f);
				url1++;
				// The recycled image takes the counter's texture: url1 at 8 becomes 9 and loads
				// "Sites/site09", the next StartAction resets it to 0, and the following wrap
				// loads "Sites/site01".
				string path = "Sites/site0"+url1;
				Texture2D t =(Texture2D)Resources.Load(path,typeof(Texture2D));
				image0.image = t;
			}
			else if(image1.positionAndSize.y>0.94f)
			{
				image0.setY(0.52f);
				image1.setY(0.1f);
				url1++;
				string path = "Sites/site0"+url1;
				Texture2D t =(Texture2D)Resources.Load(path,typeof(Texture2D));
				image1.image = t;
			}
		}
		if(begin2)
		{
			image2.setY(image2.positionAndSize.y+speed);
			image3.setY(image3.positionAndSize.y+speed);
			if(image2.positionAndSize.y>0.94f)
			{
				image2.setY(0.1f);
				image3.setY(0.52f);
				url2++;
				string path = "Sites/site0"+url2;
				Texture2D t =(Texture2D)Resources.Load(path,typeof(Texture2D));
				image2.image = t;
			}
			else if(image3.positionAndSize.y>0.94f)
			{
				image2.setY(0.52f);
				image3.setY(0.1f);
				url2++;
				string path = "Sites/site0"+url2;
				Texture2D t =(Texture2D)Resources.Load(path,typeof(Texture2D));
				image3.image = t;
			}
		}
		if(begin3)
		{
			image4.setY(image4.positionAndSize.y+speed);
			image5.setY(image5.positionAndSize.y+speed);
			if(image4.positionAndSize.y>0.94f)
			{
				// ring counts only image4's wraps, about one every 30 frames, and gates all three
				// stops.
				ring++;
				image4.setY(0.1f);
				image5.setY(0.52f);
				url3++;
				string path = "Sites/site0"+url3;
				Texture2D t =(Texture2D)Resources.Load(path,typeof(Texture2D));
				image4.image = t;
			}
			else if(image5.positionAndSize.y>0.94f)
			{
				image4.setY(0.52f);
				image5.setY(0.1f);
				url3++;
				string path = "Sites/site0"+url3;
				Texture2D t =(Texture2D)Resources.Load(path,typeof(Texture2D));
				image5.image = t;
			}
		}
		
		// Reel 1 stops once ring exceeds 5 and its counter equals Random1 (0 to 9). It then snaps
		// its pair to 0.1 and 0.52, draws Random2 and sets ring to 3, so reel 2 waits at least
		// three more image4 wraps. Random2 and Random3 start at 11, which no counter reaches.
		if(ring>5&&url1==Random1&&begin1)
		{
			begin1 = false;
			if(image0.positionAndSize.y<0.52f  )
			{
				image1.setY(0.1f);
				image0.setY(0.52f);
				Random2 = Random.Range(0,10);
				ring=3;
			}
			else
			{
				image1.setY(0.52f);
				image0.setY(0.1f);
				Random2 = Random.Range(0,10);
				ring=3;
			}
		}
		if(ring>5&&url2==Random2&&begin2)
		{
			begin2 = false;
			if(image2.positionAndSize.y<0.52f  )
			{
				image3.setY(0.1f);
				image2.setY(0.52f);
				Random3 = Random.Range(0,10);
				ring=3;
			}
			else
			{
				image3.setY(0.52f);
				image2.setY(0.1f);
				Random3 = Random.Range(0,10);
				ring=3;
			}
		}
		if(ring>5&&url3==Random3&&begin3)
		{
			begin3 = false;
			if(image4.positionAndSize.y<0.52f  )
			{
				image5.setY(0.1f);
				image4.setY(0.52f);
				StopAction();
			}
			else
			{
				image5.setY(0.52f);
				image4.setY(0.1f);
				Random3 = Random.Range(0,10);
				StopAction();
			}
		}
		
		
		// Runs only on the first StartAction, putting the wait texture on all three button states.
		if(goOn)
		{
			goOn=false;
			string path = "Random/please_wait";
			Texture2D t =(Texture2D)Resources.Load(path,typeof(Texture2D));
			button_sure.style.normal.background=t;
			button_sure.style.hover.background=t;
			button_sure.style.active.background=t;
		}

	}
	public void StopAction()
	{
		// With all begin flags now false, later StartAction calls move no reel.
		gameEnd = false;
		isOver = false;
		string path = "Random/button_sure_orange";
		Texture2D t =(Texture2D)Resources.Load(path,typeof(Texture2D));
		button_sure.style.normal.background=t;
		button_sure.style.hover.background=t;
		button_sure.style.active.background=t;
		
		// The three reel values are saved to the current profile, each in the range 0 to 9.
		PlayerData playerData = PlayerSave.getInstance().getPlayerData ();
		
		playerData.nRandomSite.nValue0 = this.url1;
		playerData.nRandomSite.nValue1 = this.url2;
		playerData.nRandomSite.nValue2 = this.url3;
		playerData.nRandomSite.nRandom = true;
		
		PlayerSave.getInstance ().alterPlayer (playerData);
	}
}
