/*
 * Keeps the option switches and volume sliders in step with PlayerPrefs. Awake loads each saved
 * value into its control, then applies the two volumes to the audio sources, and saveOption reads
 * every control back. Each get method does both jobs: it returns the control's current value and
 * also writes it to PlayerPrefs.
 */
using UnityEngine;

public class optionVar : MonoBehaviour {

	public Transform switches;
	public Transform volume;
	
	public AudioSource audioMusic;
	public AudioSource audioEffect;
	
	void Awake()
	{
		loadVolumeEffects();
		loadVolumeMelody();
		loadAutoRemoveNotes();
		loadAutoSelect();
		loadHighlightLines();
		loadShowTimer();
		
		// These calls run after the loads so they return the restored slider values, and they also
		// write those values back to PlayerPrefs.
		audioMusic.audio.volume = getVolumeMelody();
		audioEffect.audio.volume = getVolumeEffects();
	}
	
//	Из-за того что куски кнопки TD_menu интегрированы в обьект switches 
//	их нельзя вытянуть через Find("кусок") нужно Find(аргумент).Find(кусок)
	Transform getSlider(string name, Transform tr)
	{
		// Falls back to tr itself when no child is called name, so the later FindChild for the
		// slider searches tr directly.
		Transform tmp;
		if(tr.FindChild(name) != null)
		{
			tmp = tr.FindChild(name);
		}
		else {
			tmp = tr;
		}
		return tmp;
	}
	
//	==================================================сохранение переключателей====================================
	public bool getAutoRemoveNotes()
	{
		// Stores 1 or 0 under AutoRemoveNotes to match the slider and returns the same state as a
		// bool. The other three switch getters work the same way with their own keys.
		Transform tmp = getSlider("ARNotes", switches);
		if(tmp.FindChild("Slider_ARNotes").GetComponent<SliderControl>().getActive())
		{
			PlayerPrefs.SetInt("AutoRemoveNotes", 1);
			return true;
		}
		else 
		{
			PlayerPrefs.SetInt("AutoRemoveNotes", 0);
			return false;
		}
	}
	
	public bool getAutoSelect()
	{
		Transform tmp = getSlider("UASelect", switches);
		if(tmp.FindChild("Slider_UASelect").GetComponent<SliderControl>().getActive())
		{
			PlayerPrefs.SetInt("AutoSelect", 1);
			return true;
		}
		else 
		{
			PlayerPrefs.SetInt("AutoSelect", 0);
			return false;
		}
	}
	
	public bool getHighlightLines()
	{
		Transform tmp = getSlider("HNotes", switches);
		if(tmp.FindChild("Slider_HNotes").GetComponent<SliderControl>().getActive())
		{
			PlayerPrefs.SetInt("HighlightLines", 1);
			return true;
		}
		else 
		{
			PlayerPrefs.SetInt("HighlightLines", 0);
			return false;
		}
	}
	
	public bool getShowTimer()
	{
		Transform tmp = getSlider("ShowTimer", switches);
		
		if(tmp.FindChild("Slider_ShowTimer").GetComponent<SliderControl>().getActive())
		{
			PlayerPrefs.SetInt("ShowTimer", 1);
			return true;
		}
		else 
		{
			PlayerPrefs.SetInt("ShowTimer", 0);
			return false;
		}
	}
	
	public float getVolumeMelody()
	{
		Transform tmp = getSlider("Melody", volume);
		// The slider value is stored as is, so 0.75 is saved and returned as 0.75.
		float saveVolumeMelody = tmp.FindChild("Slider_Melody").GetComponent<UISlider>().sliderValue;
		PlayerPrefs.SetFloat("VolumeMelody", saveVolumeMelody);
		return saveVolumeMelody;
	}
	
	public float getVolumeEffects()
	{
		Transform tmp = getSlider("Effect", volume);
		float saveVolumeEffect = tmp.FindChild("Slider_Effects").GetComponent<UISlider>().sliderValue;
		PlayerPrefs.SetFloat("VolumeEffects", saveVolumeEffect);
		return saveVolumeEffect;
	}
	
	//	==================================================тянем данные переключателей====================================
	public void loadAutoRemoveNotes()
	{
		Transform tmp = getSlider("ARNotes", switches);
		
		// Without a saved key the switch defaults to on, and a saved value other than 1 turns it
		// off. Auto select and highlight lines share this default, while the timer switch defaults
		// to off.
		if(PlayerPrefs.HasKey("AutoRemoveNotes"))
		{
			if(PlayerPrefs.GetInt("AutoRemoveNotes") == 1)
			{
				tmp.FindChild("Slider_ARNotes").GetComponent<SliderControl>().changeActive(1);
			}
			else
			{
				tmp.FindChild("Slider_ARNotes").GetComponent<SliderControl>().changeActive(0);	
			}
		}
		else 
		{
			tmp.FindChild("Slider_ARNotes").GetComponent<SliderControl>().changeActive(1);	
		}
	}
	
	public void loadAutoSelect()
	{
		Transform tmp = getSlider("UASelect", switches);
		
		if(PlayerPrefs.HasKey("AutoSelect"))
		{
			if(PlayerPrefs.GetInt("AutoSelect") == 1)
			{
				tmp.FindChild("Slider_UASelect").GetComponent<SliderControl>().changeActive(1);
			}
			else
			{
				tmp.FindChild("Slider_UASelect").GetComponent<SliderControl>().changeActive(0);	
			}
		}
		else 
		{
			tmp.FindChild("Slider_UASelect").GetComponent<SliderControl>().changeActive(1);	
		}
	}
	
	public void loadHighlightLines()
	{
		Transform tmp = getSlider("HNotes", switches);
		
		if(PlayerPrefs.HasKey("HighlightLines"))
		{
			if(PlayerPrefs.GetInt("HighlightLines") == 1)
			{
				tmp.FindChild("Slider_HNotes").GetComponent<SliderControl>().changeActive(1);
			}
			else
			{
				tmp.FindChild("Slider_HNotes").GetComponent<SliderControl>().changeActive(0);	
			}
		}
		else 
		{
			tmp.FindChild("Slider_HNotes").GetComponent<SliderControl>().changeActive(1);	
		}
	}
	
	public void loadShowTimer()
	{
		Transform tmp = getSlider("ShowTimer", switches);
		
		if(PlayerPrefs.HasKey("ShowTimer"))
		{
			if(PlayerPrefs.GetInt("ShowTimer") == 1)
			{
				tmp.FindChild("Slider_ShowTimer").GetComponent<SliderControl>().changeActive(1);
			}
			else
			{
				tmp.FindChild("Slider_ShowTimer").GetComponent<SliderControl>().changeActive(0);	
			}
		}
		else 
		{
			tmp.FindChild("Slider_ShowTimer").GetComponent<SliderControl>().changeActive(0);	
		}
	}
	
	
	public void loadVolumeMelody()
	{
		Transform tmp = getSlider("Melody", volume);
		
		// With no saved volume, the slider keeps the value it already has in the scene.
		if(PlayerPrefs.HasKey("VolumeMelody"))
		{
			float saveVolumeMelody = PlayerPrefs.GetFloat("VolumeMelody");
			tmp.FindChild("Slider_Melody").GetComponent<UISlider>().sliderValue = saveVolumeMelody;
		}
	}
	
	public void loadVolumeEffects()
	{
		Transform tmp = getSlider("Effect", volume);
	
		if(PlayerPrefs.HasKey("VolumeEffects"))
		{
			float saveVolumeEffect = PlayerPrefs.GetFloat("VolumeEffects");
			tmp.FindChild("Slider_Effects").GetComponent<UISlider>().sliderValue = saveVolumeEffect;
		}
	}
	
	public void saveOption()
	{
		// Each getter writes only its own key, so this order does not change what is stored.
		getShowTimer();
		getHighlightLines();
		getAutoSelect();
		getAutoRemoveNotes();
		getVolumeEffects();
		getVolumeMelody();
	}
}
