/*
 * Concrete, attachable form of the abstract buttonevent, adding no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnOnclick : buttonevent {





}
