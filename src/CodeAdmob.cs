/*
 * Declares a Unity component that defines no fields or methods of its own.
 */
using UnityEngine;

public class CodeAdmob : MonoBehaviour
{
}
