/*
 * A pickup that on any trigger contact hides itself, plays the run panel's animation with argument
 * 3 and the coin sound, and sends ShowGold50 to the run panel with itself as the argument.
 */
using UnityEngine;

public class XueGao : MonoBehaviour
{
    void OnTriggerEnter(Collider player)
    {
        gameObject.SetActiveRecursively(false);
        if(LTUIManager.instance != null){
            LTUIManager.instance.CallPanelFunction("GameRunPanel", "PlayBingGanAni", 3);
        }

        if(MusicManager.instance != null){
            MusicManager.instance.PlayCoin();
        }

        if(LTUIManager.instance != null && LTUIManager.instance.GetPanel("GameRunPanel") != null){
            LTUIManager.instance.GetPanel("GameRunPanel").SendMessage("ShowGold50",gameObject,SendMessageOptions.DontRequireReceiver);
        }
    }
}
