/*
 * Keeps one SavedState holding a level count and syncs it with Google Play Games cloud slot 0,
 * serialized with BinaryFormatter. LoadState asks for the slot and darkens the screen through
 * OnGUI until OnStateLoaded arrives. That callback either deserializes the data and passes the
 * level to SelectCharacter, or creates and saves a level-0 state when the slot is empty. advance
 * bumps the level and saves it, and OnStateSaved copies the level into PlayerPrefs "levels". The
 * object survives scene loads, so these callbacks still reach it.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


public class CloudSave : MonoBehaviour, OnStateLoadedListener {
	private SavedState state;
	private static Texture2D _staticRectTexture;
	private static GUIStyle _staticRectStyle;
	private bool isLoading = false;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	public void SaveState(){
		byte[] bytes = ObjectToByteArray(state);
		int slot = 0;
		
		((PlayGamesPlatform)Social.Active).UpdateState(slot, bytes, this);
	} 
	public void LoadState(){
		int slot = 0;
		((PlayGamesPlatform)Social.Active).LoadState(slot, this);
		isLoading = true;
	}
	public void OnStateSaved(bool success, int slot){
		// Runs whether or not the save succeeded, so PlayerPrefs takes the local level even when
		// the cloud write failed.
		PlayerPrefs.SetInt("levels",state.level);
	}
	
	public byte[] OnStateConflict(int slot, byte[] a, byte[] b){
		Debug.Log("HUBO CONFLICT");
		// On conflict the second byte array passed in wins, with no merge of the two.
		return (b);
	}
	
	/// <summary>
	/// The state parameter shadows the field, hence this.state for the field.
	/// </summary>
	public void OnStateLoaded(bool success, int slot, byte[] state) {
		isLoading = false;
		if(success) {
			if (state != null){
				this.state = ByteArrayToObject(state);
            	GameObject personajes = GameObject.Find("personajes");
            	if(personajes != null) {
            		Debug.Log("SETTING CHARS"+this.state.level);
                	personajes.GetComponent<SelectCharacter>().setSelectableChars(this.state.level);
             	} 
			} else{
				this.state = new SavedState();
				this.state.level = 0;
				SaveState();
			}
        }else{
			// On a failed load the casco object is hidden by scaling it to zero.
			GameObject.Find("casco").transform.localScale = new Vector2(0,0);
		}
		
	}
	
	private byte[] ObjectToByteArray(SavedState obj) {
		if(obj == null)
			return null;

		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		bf.Serialize(ms, obj);

		return ms.ToArray();
	}
	
	private SavedState ByteArrayToObject(byte[] arrBytes) {
		Debug.Log("Bytes Recibidos: "+arrBytes.Length);
	   	MemoryStream memStream = new MemoryStream();
	   	BinaryFormatter binForm = new BinaryFormatter();
	   	binForm.Binder = new SavedStateBinder();
	   	// The seek back to the start is needed because Write leaves the position at the end, where
	   	// Deserialize would find nothing.
	   	memStream.Write(arrBytes, 0, arrBytes.Length);
	   	memStream.Seek(0, SeekOrigin.Begin);
	   	SavedState obj = (SavedState) binForm.Deserialize(memStream);
	   
	   return obj;
	}
	public void advance(){
		// Needs state set by an earlier load or empty-slot reset; with a null state this line
		// throws.
		state.level+=1;
		SaveState();
	}
	
	void OnGUI(){
		if(isLoading){
			Color color = new Color(0f,0f,0f,0.8f);
			DrawQuad(new Rect(0,0,Screen.width,Screen.height),color);
		}
	}
	
	public static void DrawQuad(Rect position, Color color) {
		// Texture and style are shared by every caller, AutoFade too; each call recolours the one pixel and
		// re-uploads it.
		if (_staticRectTexture == null) {
			_staticRectTexture = new Texture2D(1, 1);
		}
		
		if (_staticRectStyle == null) {
			_staticRectStyle = new GUIStyle();
		}
		
		_staticRectTexture.SetPixel(0, 0, color);
		_staticRectTexture.Apply();
		
		_staticRectStyle.normal.background = _staticRectTexture;
		
		GUI.Box(position, GUIContent.none, _staticRectStyle);
	}
	
	// Solo permite deserializar el estado guardado y colecciones genericas
	private sealed class SavedStateBinder : SerializationBinder {
		public override System.Type BindToType(string assemblyName, string typeName){
			if(typeName == typeof(SavedState).FullName){
				return typeof(SavedState);
			}
			if(assemblyName != null && assemblyName.StartsWith("mscorlib") && typeName.StartsWith("System.Collections.Generic.")){
				return System.Type.GetType(typeName);
			}
			throw new SerializationException("Tipo no permitido: " + typeName);
		}
	}
	
}
