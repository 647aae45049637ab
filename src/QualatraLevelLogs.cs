/*
 * Sends a level-attempt record to a remote endpoint as a POST form, through one instance that
 * survives scene loads. Callers invoke makeLog, which starts a coroutine. The coroutine sends
 * nothing when the device has no network. It takes the app name and an extra query string from a
 * named scene object's GlobalVariables component if that object exists, then turns the query into
 * form fields.
 */
using UnityEngine;
using System.Collections;
		
	
public class QualatraLevelLogs : MonoBehaviour {
		
		public static QualatraLevelLogs instance;
	
		public GameObject GlobalVariables;
		
				void Awake() {
						// Keeps a single instance: a later copy destroys itself, and the return
						// stops it from replacing instance.
						if(instance != null) {
								Destroy(gameObject);
								return;
						}
						instance = this;
				}
		
				void Start() {
						GameObject.DontDestroyOnLoad(gameObject);
				}
	
		/// <summary>
		/// Returns at once; the request runs in the background, and its response is never read.
		/// </summary>
		public void makeLog(int currentLevel, int currentGroup, string sucess) {
			StartCoroutine(log(currentLevel, currentGroup, sucess));
		}
		
		IEnumerator log(int myLevel, int myGroup, string sucess) { 
			if( Application.internetReachability != NetworkReachability.NotReachable ) {
				
				WWWForm form = new WWWForm();
				string global_app_query= "own_apps=com.example.Guns|com.example.OrbWarsStarBattle&app_ver=com.example.test&r_adtype=l&app_name=test&app_id=com.example.test&app_la=de&app_code=1&user_id=test&udid=test&vers_incr=89015.2&vers_rel=4.0.4&vers_sdk=15&build_board=unknown&build_brand=htc_europe&build_dev=endeavoru&build_display=IMM76D&build_fingerprint=htc_europe%2Fendeavoru%2Fendeavoru%3A4.0.4%2FIMM76D%2F89015.2%3Auser%2Frelease-keys&build_host=ABM041&build_id=IMM76D&build_model=HTC+One+X&build_product=endeavoru&build_tags=release-keys&build_time=1344347715000&build_type=user&build_user=unknown&disp_ver=2&dev_width=720&dev_height=1280&dev_density=2.0" ;
				string global_app_name= "qualatragameessentials";
				if(GameObject.Find("_KC Global Variable - do not destroy")) {
					GlobalVariables myScript = (GlobalVariables) GameObject.Find("_KC Global Variable - do not destroy").GetComponent(typeof(GlobalVariables));
				 	global_app_name = myScript.global_app_name;
					global_app_query = myScript.global_app_query;
				}
				
				string myURL = "http://" + global_app_name + ".android.miviren.example/android/ad/pread/a.pl";
				
				form.AddField( "a", myLevel);
				form.AddField( "g", myGroup);
				form.AddField( "s", sucess);
				
				// "&"[0] is the char '&', so this calls Split with a char separator.
				string[] postArray = global_app_query.Split("&"[0]);
				
				// add the query parameters as form fields
				foreach (string parameter in postArray) {
					string[] parameterSplit = parameter.Split("="[0]);
					// Pieces without '=' are skipped. With more than one '=', only the text
					// between the first and second is kept as the value, so "x=a=b" adds field x
					// with "a".
					if(parameterSplit != null && parameterSplit.Length > 1) {
						form.AddField(parameterSplit[0],parameterSplit[1]);
					}
				}
				
				WWW w = new WWW(myURL, form); 
				yield return w;
			} 
		}
}
