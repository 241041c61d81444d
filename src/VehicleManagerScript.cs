/*
 * Activates the car whose 1-based number is saved under SelectedBus, so that value must lie in
 * 1..Cars.Length.
 */
using UnityEngine;
public class VehicleManagerScript : MonoBehaviour
{
	public GameObject[] Cars;
	public static GameObject SelectedCar;
	public static int car_no;


	void Awake()
	{
		car_no = PlayerPrefs.GetInt("SelectedBus");
		print (car_no);
		car_no --;
		SelectedCar = Cars[car_no].gameObject;
		Cars[car_no].SetActive(true);


	}
}
