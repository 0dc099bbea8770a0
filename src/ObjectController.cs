/*
 * Reads the knock-out level once at start and deactivates opponent bikes from bike5 downward, one
 * more for each level from 2 to 5, matching the bikes Common counts.
 */
using UnityEngine;

public class ObjectController : MonoBehaviour {

		public Transform bike1;
		public Transform bike2;
		public Transform bike3;
		public Transform bike4;
		public Transform bike5;
		private int level;

		void Start () {
			level = PlayerPrefs.GetInt ("KnockOutLevel");

			if(level>=2){
				bike5.active = false;
			}
			if(level>=3){
				bike4.active = false;
			}
			if(level>=4){
				bike3.active = false;	
			}
			if(level>=5){
				bike2.active = false;
			}
	
		}
	
		
		void Update () {
	
		}
}
