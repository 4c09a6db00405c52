/*
 * Generic MonoBehaviour base that gives subclasses a protected model of type T and view of type H.
 */
using UnityEngine;

public class ChristmasCtrlbase<T, H> : MonoBehaviour
{
    protected T Mod;

    protected H View;
}
