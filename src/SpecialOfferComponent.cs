/*
 * State component holding one offer's id, done flag and end time.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System;

[State]
public sealed class SpecialOfferComponent : IComponent
{
	public int		Id;
	public bool		IsDone;
	public DateTime EndTime;
}
