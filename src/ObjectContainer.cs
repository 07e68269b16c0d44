/*
 * Component that holds a reference to a child GameObject for other scripts to use.
 */
using UnityEngine;
using Magenta;

public class ObjectContainer : MonoBehaviour
{
    public GameObject ChildController;
}
