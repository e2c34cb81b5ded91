/*
 * Holds a CarController reference, but its Update does nothing each frame.
 */
using UnityEngine;


namespace UnitySampleAssets.Vehicles.Car
{
    public class BrakeLight : MonoBehaviour
        {

        public CarController car;
        
           void Update()
            {
            }

        }
    
}
