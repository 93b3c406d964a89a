/*
 * Swaps between two display states by toggling four GameObjects; each click method shows one of
 * btn1/btn2 and one of btnOn/btnOff, hiding the other two.
 */
using UnityEngine;

public class toggleButtonNew : MonoBehaviour {
    public GameObject btn1;
    public GameObject btn2;
    public GameObject btnOn;
    public GameObject btnOff;
    // Use this for initialization
    void Start () {
    }

    private void clickButton1(){
        btn1.SetActive(true);
        btn2.SetActive(false);
		btnOn.SetActive(false);
        btnOff.SetActive(true);
    }

    /// <summary>
    /// Mirror of clickButton1: each of the four objects gets the opposite active state.
    /// </summary>
    private void clickButton2(){
        btn1.SetActive(false);
        btn2.SetActive(true);
		btnOn.SetActive(true);
        btnOff.SetActive(false);
    }
    // Update is called once per frame
    void Update () {
    }
}
