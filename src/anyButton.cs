/*
 * Acts as a UI control whose OnClick can load the scene at index level, quit, or set global volume
 * from its own Slider. Each flag acts independently, so several can fire in one click. highsa
 * rewrites the saved best time on every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class anyButton: MonoBehaviour
{
	public bool changeLevel = true;
	public int level;
	public bool exitButt;
	public bool audioSlide;
	
	public bool highsa;
	public Text highsaT;
	
	private Slider slider;

	public virtual void Start (){
		
		if(audioSlide)
		slider = gameObject.GetComponent<Slider>();
		
		if(highsa)
		highsaT.text = "Fastest Time: " + PlayerPrefs.GetFloat("High");
		
	}
	
	public virtual void FixedUpdate (){
		
		if(highsa)
		highsaT.text = "Fastest Time: " + PlayerPrefs.GetFloat("High");
		
	}

	

	public virtual void OnClick ()
	{
	
	
		if(changeLevel)
		Application.LoadLevel(level);
		
		if(exitButt)
		Application.Quit();
		
		if(audioSlide)
		AudioListener.volume = slider.value;
	}
}
