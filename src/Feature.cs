/*
 * Groups systems as an Entitas Systems subclass; neither constructor stores the name argument.
 */
using Entitas;

public class Feature : Systems {

	public Feature(string name) {}
    public Feature() {}
}
