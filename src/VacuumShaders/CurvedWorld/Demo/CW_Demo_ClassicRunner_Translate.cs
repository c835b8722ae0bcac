/*
 * Moves a track chunk each frame along direction unless the global PlayMaker bool "bossing" is
 * true, and recycles it in physics steps: once behind z -20 it gets the "in" materials and is
 * placed zPos ahead of the controller's last chunk, and while below z 70 it gets the "out"
 * materials.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;


using VacuumShaders.CurvedWorld;
namespace VacuumShaders.CurvedWorld.Demo
{
  [AddComponentMenu("VacuumShaders/Curved World/Demo/Classic Runner/Translate")]
  public class CW_Demo_ClassicRunner_Translate : MonoBehaviour
  {

     public Material inMat;
     public Material outMat;
     public Material inBorder;
     public Material outBorder;
     public Material inCave;
     public Material outCave;
     /// <summary>
     /// Velocity in units per second, scaled by Time.deltaTime in Update.
     /// </summary>
     public Vector3 direction;

     public float zPos=10;
    // Use this for initialization
    void Start ()
    {
        

     }
     
    // Update is called once per frame
    void Update ()
    {
        if(FsmVariables.GlobalVariables.GetFsmBool("bossing").Value==false)
        transform.Translate(direction* Time.deltaTime);


     }

     void FixedUpdate()
     {
         if (transform.position.z<-20)
         {
             GetComponent<Renderer>().material = inMat;
            // Needs at least nine children with Renderers: 0 to 7 are borders and 8 is the cave.
            for (int i=0; i<8; i++) {
             transform.GetChild(i).gameObject.GetComponent<Renderer>().material=inBorder;
             }
             transform.GetChild(8).gameObject.GetComponent<Renderer>().material = inCave;
             if (CW_Demo_ClassicRunner_ChunkController.get != null)
             {
                 Vector3 v = CW_Demo_ClassicRunner_ChunkController.get.GetLastChunkPosition();
                 // Example: last chunk at z 60 with zPos 10 lands here at 70, so the check below
                 // keeps the "in" materials; at 50 it lands at 60 and switches to "out" in the
                 // same step.
                 v.z += zPos;
                 transform.position = v;
                 // The next recycled chunk lines up after this one.
                 CW_Demo_ClassicRunner_ChunkController.get.lastChunk = transform;
             }
        }

         if (transform.position.z < 70)
             {
             GetComponent<Renderer>().material = outMat;
            for (int i = 0; i < 8; i++) {
             transform.GetChild(i).gameObject.GetComponent<Renderer>().material=outBorder;
             }
             transform.GetChild(8).gameObject.GetComponent<Renderer>().material = outCave;
        }

     }

  }


}
