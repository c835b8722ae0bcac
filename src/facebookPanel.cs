/*
 * Drives a Facebook panel. On start it hides four panel objects, then either initializes the SDK
 * (if a "facebook" PlayerPrefs key exists) or shows the link button. Initialization leads into
 * CallFBLogin, which requests the profile if already logged in and otherwise starts a
 * read-permission login. Requestme takes the name from the raw response, shows it, copies it into
 * the PlayMaker global "user" string and reveals the invite, ranking and code panels. invitefriend
 * opens a mobile app invite, and a "true" first value in its result adds one to the global
 * "gold_drop_bonusall" float.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine.UI;
using HutongGames.PlayMaker;
using com.ootii.Actors.AnimationControllers;

public class facebookPanel : MonoBehaviour {
    /// <summary>
    /// Panels are hidden and shown by setting localScale to zero or one instead of toggling active
    /// state.
    /// </summary>
    public GameObject linkFBacc,invitebt,codeID,inviteNow,ranking;
    public Text idcodecode,idname;

    /// <summary>
    /// Both branches reach OnInitComplete, so a call here continues into CallFBLogin once the SDK
    /// is ready.
    /// </summary>
    public void InitFB()
    {
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(OnInitComplete, OnHideUnity);
        }
        else
        {
            // Already initialized
            OnInitComplete();
        }
    }

    void Start() {
        linkFBacc.transform.localScale = Vector3.zero;
        invitebt.transform.localScale = Vector3.zero;
        codeID.transform.localScale = Vector3.zero;
        inviteNow.transform.localScale = Vector3.zero;
	
        // The key is only tested for presence; its stored value is not read.
        if(PlayerPrefs.HasKey("facebook"))
        {
         
            InitFB();
           
        }else
        {
            linkFBacc.transform.localScale = Vector3.one;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void OnInitComplete()
    {
        Debug.Log("Inited");
        CallFBLogin();
    }
    public void CallFBLogin()
    {
        if (FB.IsLoggedIn&&FB.IsInitialized)
        {
            Debug.Log("login");
            FB.API("/me", HttpMethod.GET, Requestme);
            inviteNow.transform.localScale=Vector3.one;
           
        }
        else
        {
            // CallFBLogin and InitFB call each other, and the loop ends once IsInitialized is
            // true.
            if (!FB.IsInitialized)
            {
                InitFB();
            }
            else
            {
                FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, HandleResult);
            }
        }
    }
    /// <summary>
    /// Passed to FB.Init as its hide-Unity callback, so it runs whatever isGameShown is.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
       
        codeID.transform.localScale = Vector3.one;
    }
    protected void HandleResult(IResult result)
    {
        // Only a null result goes on to request the profile; error, cancel and raw-result branches
        // do nothing.
        if (result == null)
        {

            Debug.Log("login");
            codeID.transform.localScale = Vector3.one;
            FB.API("/me?fields=name", HttpMethod.GET, Requestme);
            inviteNow.transform.localScale = Vector3.one;


            return;
        }
    
       else if (!String.IsNullOrEmpty(result.Error))
        {
          
        }
        else if (result.Cancelled)
        {
           
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
          
        }

      
    }
  
    protected void Requestme(IResult result)
    {
        if (result == null)
        {
            return;
        }
          else if (!String.IsNullOrEmpty(result.Error))
        {
            return;
        }
        else if (result.Cancelled)
        {
            return;
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
           
        }
        String rs = result.ToString();
        for(int i = 0; i <= rs.Length; i++)
        {
            
        }
       Debug.Log(rs);

       
        string[] separator = {","};
        // For raw text like {"name":"Ann","id":"1"}, fields[0] is {"name":"Ann"; splitting at
        // colons gives {"name" and "Ann", and removing quotes leaves Ann. The name must be the
        // first field.
        string[] fields = result.RawResult.Split(separator, StringSplitOptions.RemoveEmptyEntries);
        string nameField = fields[0];

        string[] nameParts = nameField.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
        idname.text = nameParts[1].Replace("\"", string.Empty);
       

       // The name becomes visible to PlayMaker FSMs through this global string.
       FsmVariables.GlobalVariables.GetFsmString("user").Value = idname.text;
       
        
        inviteNow.transform.localScale = Vector3.one;
     
        ranking.transform.localScale = Vector3.one;

        codeID.transform.localScale = Vector3.one;

    }


    public void invitefriend()
    {

        FB.Mobile.AppInvite(
            new System.Uri("https://fb.me/APP_LINK_ID"), 
            new System.Uri("http://i.imgur.com/zkYlB.jpg"), 
            resultInvite);


    }
    protected void resultInvite(IResult result)
    {
        if (result == null)
        {
            return;
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            return;
        }
        else if (result.Cancelled)
        {
            return;
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
           
        }
        string rs = result.ToString();
        for (int i = 0; i <= rs.Length; i++)
        {

        }
        Debug.Log(result.RawResult);

        string[] separator = { "," };
        string[] fields = result.RawResult.Split(separator, StringSplitOptions.RemoveEmptyEntries);
        // Splitting at colon and brace turns {"key":true, into "key" and true, so keyAndValue[1] is the
        // first value.
        string[] keyAndValue = fields[0].Split(new string[] { ":", "{" }, StringSplitOptions.RemoveEmptyEntries);


        
        // Only an exact "true" adds the bonus; any other value leaves it unchanged.
        if (keyAndValue[1] == "true")
        {
            FsmVariables.GlobalVariables.GetFsmFloat("gold_drop_bonusall").Value += 1;



        }
        else
        {

        }




    }

}
