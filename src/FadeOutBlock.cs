/*
 * Blinks a block's renderer while the shared static fadeOutCond is true. Each frame Update starts
 * a coroutine that, 0.1 seconds later, hides or shows the renderer according to cond and then
 * flips cond.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeOutBlock: MonoBehaviour {
    [System.NonSerialized] 
	public static bool fadeOutCond;
	
	
	public GameObject blockMaterial;
    private int life = 1;
    private bool cond = true;
    
	 
	  
	   
	public void Start(){
	   
	   life = 1;
	   
    }
    
    public  void Update () {

	   // A new coroutine starts every frame while the flag is set, so several can be pending at
	   // once.
	   if(fadeOutCond)
	      StartCoroutine(fadeOutBlock());
   }

   public IEnumerator fadeOutBlock(){
       if (cond) {  
           yield return new WaitForSeconds(0.1f);
           setMaterial(0);
           cond = false;
           
       } else {	         
           yield return new WaitForSeconds(0.1f);
           setMaterial(1);
	       cond = true;
	      
    	}
                   
   }

   /// <summary>
   /// 0 hides the renderer, 1 shows it, and any other value does nothing.
   /// </summary>
   public void setMaterial(int m){
       
       if(m== 0){
           blockMaterial.GetComponent(typeof(Renderer)).active = false;
       }else if(m== 1){
           blockMaterial.GetComponent(typeof(Renderer)).active = true;
       }
   }

}
