/*
 * Each physics step reads the Horizontal and Vertical input axes and passes them to the car
 * controller, Vertical twice and zero last.
 */
using UnityEngine;

[RequireComponent(typeof(Farming_CarController))]
public class Farming_CarUserController : MonoBehaviour
{

    private Farming_CarController m_Car; // reference to car controller
    private void Awake()
    {
        m_Car = GetComponent<Farming_CarController>();
    }

    private void FixedUpdate()
    {
        float h = Input.GetAxis("Horizontal");
        float v = Input.GetAxis("Vertical");
      
        m_Car.Move(h, v, v,0f);

    }
}
