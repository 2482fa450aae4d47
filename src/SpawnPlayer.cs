/*
 * In Awake, reads the saved car choice and instantiates the matching Player prefab at
 * SpawnPosition with no rotation.
 */
using UnityEngine;

public class SpawnPlayer : MonoBehaviour {
	public Transform[] Player;
	public Transform SpawnPosition;
	public int SelectCar;
	public bool SpawnBool=true;
	void Awake (){
		// A missing key reads as 0 and spawns Player[0]. Any value outside 0 to 4 spawns nothing.
		SelectCar=PlayerPrefs.GetInt("Selected Cars");
		if(SpawnBool){
		if(SelectCar==0){
		 Instantiate(Player[0],new Vector3(SpawnPosition.position.x,SpawnPosition.position.y,SpawnPosition.position.z),Quaternion.identity);
		// Clearing SpawnBool does not change the later checks, since SelectCar can match at most
		// one of them.
		SpawnBool=false;}
		if(SelectCar==1){
		 Instantiate(Player[1],new Vector3(SpawnPosition.position.x,SpawnPosition.position.y,SpawnPosition.position.z),Quaternion.identity);
				SpawnBool=false;}
		if(SelectCar==2){
		 Instantiate(Player[2],new Vector3(SpawnPosition.position.x,SpawnPosition.position.y,SpawnPosition.position.z),Quaternion.identity);
				SpawnBool=false;}
		if(SelectCar==3){
		 Instantiate(Player[3],new Vector3(SpawnPosition.position.x,SpawnPosition.position.y,SpawnPosition.position.z),Quaternion.identity);
				SpawnBool=false;}
		if(SelectCar==4){
		 Instantiate(Player[4],new Vector3(SpawnPosition.position.x,SpawnPosition.position.y,SpawnPosition.position.z),Quaternion.identity);
				SpawnBool=false;}
		}
	}

}
