// Stand-in for the sample assets' car controller: BrakeLight only holds a reference to it.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
    }
}
