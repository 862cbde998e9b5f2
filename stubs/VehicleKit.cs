// Stand-in for the vehicle kit's components (outside code, not rebuilt): the types the scripts look
// for on vehicles, with the speed they read.
using UnityEngine;

public class VehicleControl : MonoBehaviour { public float speed; }
public class BikeControl : MonoBehaviour { public float speed; }
public class AIVehicle : MonoBehaviour { }
public class CarComponents : MonoBehaviour { }
public class DestroyGameObject : MonoBehaviour { }
