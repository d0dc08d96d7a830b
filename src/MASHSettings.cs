/*
 * Holds a set of per-platform string ids and two Brand values in a ScriptableObject used as one
 * lazily loaded shared instance. The static getters read through Instance, which loads the asset
 * named by cbSettingsAssetName from Resources on first use. When no such asset is found, Instance
 * falls back to a fresh in-memory object holding the default strings. The instance setters write
 * to that shared instance, not to the object they are called on, and then call DirtyEditor.
 */
using UnityEngine;

//These settings require dynamic editing
//1) Add property to class
//2) Add property to impl since it's a singleton
//3) Add property to editorwindow and custom settings
//4) Use in code
//5) Using your dev settings and process settings is part of your production workflow


/// <summary>
/// Defines the MASHSettings object.
/// </summary>
public class MASHSettings : ScriptableObject {
		
	/// <summary>
	/// Of these, only the asset name is read here; Resources.Load takes a path relative to a
	/// Resources folder with no extension.
	/// </summary>
	private const string cbSettingsAssetName = "MASH Ids";
	private const string cbSettingsPath = "MASH/Resources";
	private const string cbSettingsAssetExtension = ".asset";

	/// <summary>
	/// Cached shared instance; null until Instance is first read.
	/// </summary>
	private static MASHSettings instance;
	
		
	/// <summary>
	/// Public fields serialize with or without this attribute, so the iOS brand below is stored
	/// too.
	/// </summary>
	[SerializeField]
	public Brand APPLICATION_UPLOAD_BRAND_ANDROID;

	public Brand APPLICATION_UPLOAD_BRAND_IOS;


	/// <summary>
	/// Each default string equals its field's own name; these are the values a fallback instance
	/// returns.
	/// </summary>
	[SerializeField]
	public string ANDROID_PACKAGE="ANDROID_PACKAGE";

	[SerializeField]
	public string FLURRY_API_ANDROID="FLURRY_API_ANDROID";

	[SerializeField]
	public string UNITY_ADS_ANDROID="UNITY_ADS_ANDROID";

	[SerializeField]
	public string AD_UNIT_ID_ANDROID="AD_UNIT_ID_ANDROID";

	[SerializeField]
	public string AD_UNIT_ID_INTERSTETIAL_ANDROID="AD_UNIT_ID_INTERSTETIAL_ANDROID";


	[SerializeField]
	public string IOS_APP_ID="IOS_APP_ID";

	[SerializeField]
	public string FLURRY_API_IOS="FLURRY_API_IOS";

	[SerializeField]
	public string UNITY_ADS_IOS="UNITY_ADS_IOS";

	[SerializeField]
	public string AD_UNIT_ID_IOS="AD_UNIT_ID_IOS";

	[SerializeField]
	public string AD_UNIT_ID_INTERSTETIAL_IOS="AD_UNIT_ID_INTERSTETIAL_IOS";




	[SerializeField]
	public string RATE_US_WP8_URL="RATE_US_WP8_URL";

	/// <summary>
	/// Gets the instance.
	/// </summary>
	static MASHSettings Instance
	{
		get
		{
			if (instance == null)
			{
				// Resources.Load gives null when no asset has that name, and as gives null when
				// the asset is another type; both lead to the fallback.
				instance = Resources.Load(cbSettingsAssetName) as MASHSettings;
				
				if (instance == null)
				{
					// The fallback is not saved as an asset, so setters on it change only memory.
					instance = ScriptableObject.CreateInstance<MASHSettings>();
				}
			}
 
			return instance;
		}
	}	

	//--------
	public void SetAPPLICATION_UPLOAD_BRAND_ANDROID(Brand br)
	{
		// Writes to the shared Instance, so calling this on any other MASHSettings object leaves
		// that object's own field unchanged.
		Instance.APPLICATION_UPLOAD_BRAND_ANDROID = br;
    	DirtyEditor();
	}
    
	public static Brand getAPPLICATION_UPLOAD_BRAND_ANDROID()
	{
		return Instance.APPLICATION_UPLOAD_BRAND_ANDROID;
	}

	//--------
	public void SetAPPLICATION_UPLOAD_BRAND_IOS(Brand br)
	{
		Instance.APPLICATION_UPLOAD_BRAND_IOS = br;
    	DirtyEditor();
	}
    
	public static Brand getAPPLICATION_UPLOAD_BRAND_IOS()
	{
		return Instance.APPLICATION_UPLOAD_BRAND_IOS;
	}


	//---------

	public void SetANDROID_PACKAGE(string id)
	{
		Instance.ANDROID_PACKAGE = id;
    	DirtyEditor();
	}
    
	public static string getANDROID_PACKAGE()
	{
		return Instance.ANDROID_PACKAGE;
	}


	//----------
	
	public void SetFLURRY_API_ANDROID(string id)
	{
		Instance.FLURRY_API_ANDROID = id;
    	DirtyEditor();
	}
	
	public static string getFLURRY_API_ANDROID()
	{
		return Instance.FLURRY_API_ANDROID;
	}
	
	//------------
	
	public void SetUNITY_ADS_ANDROID(string id)
	{
		Instance.UNITY_ADS_ANDROID = id;
    	DirtyEditor();
	}
	
	public static string getUNITY_ADS_ANDROID()
	{
		return Instance.UNITY_ADS_ANDROID;
	}
	
	//------------
	
	public void SetAD_UNIT_ID_ANDROID(string id)
	{
		Instance.AD_UNIT_ID_ANDROID = id;
    	DirtyEditor();
	}
	
	public static string getAD_UNIT_ID_ANDROID()
	{
		return Instance.AD_UNIT_ID_ANDROID;
	}
	
	//------------
	
	public void SetAD_UNIT_ID_INTERSTETIAL_ANDROID(string id)
	{
		Instance.AD_UNIT_ID_INTERSTETIAL_ANDROID = id;
    	DirtyEditor();
	}
	
	public static string getAD_UNIT_ID_INTERSTETIAL_ANDROID()
	{
		return Instance.AD_UNIT_ID_INTERSTETIAL_ANDROID;
	}
	
	//------------
	//---------
	
	public void SetIOS_APP_ID(string id)
	{
		Instance.IOS_APP_ID = id;
    	DirtyEditor();
	}
	
	public static string getIOS_APP_ID()
	{
		return Instance.IOS_APP_ID;
	}
	
	
	//----------
	
	public void SetFLURRY_API_IOS(string id)
	{
		Instance.FLURRY_API_IOS = id;
    	DirtyEditor();
	}
	
	public static string getFLURRY_API_IOS()
	{
		return Instance.FLURRY_API_IOS;
	}
	
	//------------
	
	public void SetUNITY_ADS_IOS(string id)
	{
		Instance.UNITY_ADS_IOS = id;
    	DirtyEditor();
	}
	
	public static string getUNITY_ADS_IOS()
	{
		return Instance.UNITY_ADS_IOS;
	}
	
	//------------
	
	public void SetAD_UNIT_ID_IOS(string id)
	{
		Instance.AD_UNIT_ID_IOS = id;
    	DirtyEditor();
	}
	
	public static string getAD_UNIT_ID_IOS()
	{
		return Instance.AD_UNIT_ID_IOS;
	}
	
	//------------
	
	public void SetAD_UNIT_ID_INTERSTETIAL_IOS(string id)
	{
		Instance.AD_UNIT_ID_INTERSTETIAL_IOS = id;
    	DirtyEditor();
	}
	
	public static string getAD_UNIT_ID_INTERSTETIAL_IOS()
	{
		return Instance.AD_UNIT_ID_INTERSTETIAL_IOS;
	}
	
	//------------
	//-------RATE US------------

	
	public void SetRATE_US_WP8_URL(string id)
	{
		Instance.RATE_US_WP8_URL = id;
    	DirtyEditor();
	}
	
	public static string getRATE_US_WP8_URL()
	{
		return Instance.RATE_US_WP8_URL;
	}

	
	/// <summary>
	/// Empty body, so the setters' calls add nothing beyond the assignment.
	/// </summary>
	private static void DirtyEditor()
	{
	}
}
