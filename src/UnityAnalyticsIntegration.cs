/*
 * Declares a component whose Start body is empty.
 */
using UnityEngine;

public class UnityAnalyticsIntegration : MonoBehaviour {

	void Start () {
    }
}
