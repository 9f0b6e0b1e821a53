/*
 * Unity component holding dialog button labels, plus a coroutine that only waits.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class TestDialog : MonoBehaviour {
    private string decideLabel = "Chơi";

    private string cancelLabel = "Thoát";
       
    private string closeLabel = string.Empty;
    
    void Start () {



    }

    /// <summary>
    /// Pauses for time seconds of scaled game time when run through StartCoroutine.
    /// </summary>
    private IEnumerator dissmiss(int id, float time) {
        yield return new WaitForSeconds(time);
    }
}
