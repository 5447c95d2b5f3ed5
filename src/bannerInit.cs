using UnityEngine;

public class bannerInit : MonoBehaviour {
	
	public int screenID;
	public bool textureIs2d;
	public bool textureSet;
	public static bannerInit Instance;

	void Awake(){
		// Each banner overwrites Instance, so it refers to the most recently awoken one.
		Instance=this;
	}

	// Update is called once per frame
	void Update () {
		// The IAS texture could be not ready when this screen loads. So we check every time that we don't have it on screen yet.
		if(!textureSet && tik.Instance.iasReady){
			LoadTexture();
		}
	}
	
	// Load IAS texture on screen
	void LoadTexture(){
		
		// if texture is not null
		if(tik.Instance.GetBannerTexture(screenID)!=null){
			
			if(textureIs2d){
				// set guiTexture if the object have it
				guiTexture.texture = tik.Instance.GetBannerTexture(screenID);
				// This mid-grey is the resting tint. OnMouseExit and the click handler restore
				// exactly this value.
				guiTexture.color = Color.gray;
			} else {
				// set texture and shader if we are using a 3d gameobject
				renderer.material.mainTexture = tik.Instance.GetBannerTexture(screenID);
				renderer.material.shader = Shader.Find("Self-Illumin/VertexLit");
				renderer.material.SetColor("_Color",Color.white);
				
			}
			// Set only once a non-null texture is applied. While false, Update retries every frame
			// and the hover and click handlers do nothing.
			textureSet = true;
		}
	}
	
	// Color textures on fadded when mouse hover it.
	public void OnMouseEnter(){
		if(textureSet){
			if(textureIs2d){
				// Writes only when the colour differs, which avoids redundant assignments each
				// hover.
				if(guiTexture.color!=new Color(0.5f,0.5f,0.2f,1))
					guiTexture.color = new Color(0.5f,0.5f,0.2f,1);
			} else {
				if(renderer.material.GetColor("_Color")!=Color.green)
					renderer.material.SetColor("_Color",Color.green);
			}
		}
	}
	
	public void OnMouseExit(){
		if(textureSet){
			if(textureIs2d){
				if(guiTexture.color!=Color.gray)
					guiTexture.color = Color.gray;
			} else {
				if(renderer.material.GetColor("_Color")!=Color.white)
					renderer.material.SetColor("_Color",Color.white);
			}
		}
	}
	
	// open the ad url on a browser if the ias have one. Also send an event to Google Analytics
	public void OnMouseUpAsButton(){
		if(textureSet){
			string url = tik.Instance.GetAdURL(screenID);
			// The Play Store prefix is removed so the logged event carries only the rest of the
			// link.
			GoogleAnalytics.instance.LogEvent("IAS Click","Screen: "+screenID+", URL: "+url.Replace("https://play.google.com/store/apps/details?id=",string.Empty));
			// An empty URL still logs the click but opens nothing.
			if(url!=string.Empty){
				Application.OpenURL(url);
			}
			
			// The hover tint is reset here because a click may not be followed by OnMouseExit.
			if(textureIs2d){
				if(guiTexture.color!=Color.gray)
					guiTexture.color = Color.gray;
			} else {
				if(renderer.material.GetColor("_Color")!=Color.white)
					renderer.material.SetColor("_Color",Color.white);
			}
		}
	}
	
}
