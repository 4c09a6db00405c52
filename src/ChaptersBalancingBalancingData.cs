/*
 * Row type with no fields, so serialized instances store nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class ChaptersBalancingBalancingData
{
}
