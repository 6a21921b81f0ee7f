/*
 * Orbits this camera around a target while showing the saved coin total, and has button handlers
 * that switch between the orbit view, car selection and level selection panels; backbtn2 undoes
 * freemodecar's changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotcam : MonoBehaviour
{
    public  Transform target;
	public GameObject livecam, carselecbtns, play, mainbg, level, cam2;
	public Text scorecoins;
	// Use this for initialization
	void Start ()
    {
	transform.LookAt(target.position);
	}

	// Update is called once per frame
    void Update () {
	// A missing "coins" key shows as 0.
	scorecoins.text = PlayerPrefs.GetInt("coins").ToString ();
	// Turns 20 degrees per second about the world vertical axis, so one full orbit takes 18
	// seconds.
	transform.RotateAround(target.position, new Vector3(0f, 1f, 0f),20f * Time.deltaTime);
	}
	public void selectionscreen(){
		mainbg.SetActive (true);
		livecam.SetActive (false);
		play.SetActive (false);
		}
		public void freemodecar(){
		livecam.SetActive (false);
		carselecbtns.SetActive (true);
		play.SetActive (false);
		mainbg.SetActive (false);
		cam2.SetActive (true);
		}
	public void levelselection(){
		level.SetActive (true);
		play.SetActive (false);
	}

	public void backbtn(){
		level.SetActive (false);
	}

	public void backbtn2(){
		mainbg.SetActive (false);
		livecam.SetActive (true);
		play.SetActive (true);
		cam2.SetActive (false);
	}
}
