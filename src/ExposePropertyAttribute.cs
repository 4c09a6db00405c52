/*
 * A marker attribute allowed only on properties; it holds no data and has no behavior.
 */
using System;

[AttributeUsage(AttributeTargets.Property)]
public class ExposePropertyAttribute : Attribute {
}
