/*
 * Three static flags shared across scenes; this class sets none of them.
 */
using UnityEngine;

public class ShipSettings : MonoBehaviour
{
static public bool ExtremeSettings ;
static public bool MissionSettings ;
static public bool UseSavedStats ;
}
