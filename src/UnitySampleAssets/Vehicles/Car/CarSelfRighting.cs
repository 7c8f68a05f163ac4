/*
 * Puts a car back upright once it has been tipped over and nearly still for waitTime seconds.
 */
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
    public class CarSelfRighting : MonoBehaviour
    {
        private float lastOkTime;
        [SerializeField]
        private float waitTime = 3f;
        [SerializeField]
        private float velocityThreshold = 1f;

        private void Update()
        {
            // Being upright or moving faster than velocityThreshold refreshes the timestamp. With
            // waitTime 3, a car lying still on its roof is righted 3 seconds after the last
            // refresh.
            if (transform.up.y > 0f || rigidbody.velocity.magnitude > velocityThreshold)
            {
                lastOkTime = Time.time;
            }
            if (Time.time > lastOkTime + waitTime)
            {
                RightCar();
            }
        }

        private void RightCar()
        {
            transform.position += Vector3.up;
            // Rebuilds the rotation from the forward direction with world up, which drops the
            // roll. The car is then upright, so the next frame refreshes the timer.
            transform.rotation = Quaternion.LookRotation(transform.forward);
        }
    }
}
