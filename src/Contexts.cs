/*
 * Owns the four Entitas contexts (game, input, state, uI) and a process-wide shared instance of
 * them. The constructor builds the contexts first and only then, by reflection, runs every public
 * method marked PostConstructor. That is how InitializeEntityIndices registers the string lookups.
 * The lookup extensions at the bottom fetch those indices by the same constant names, so they work
 * only on a Contexts built through this constructor.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public class Contexts : Entitas.IContexts {

    static Contexts _sharedInstance;

    public const string Asset = "Asset";
    public const string Name = "Name";

    /// <summary>
    /// Created lazily on first read. Assigning null makes the next read build a fresh set of
    /// contexts.
    /// </summary>
    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }

            return _sharedInstance;
        }
        set { _sharedInstance = value; }
    }

    public GameContext game { get; set; }
    public InputContext input { get; set; }
    public StateContext state { get; set; }
    public UIContext uI { get; set; }

    /// <summary>
    /// Builds a new array on every access, always in the order game, input, state, uI.
    /// </summary>
    public Entitas.IContext[] allContexts { get { return new Entitas.IContext [] { game, input, state, uI }; } }

    public Contexts() {
        game = new GameContext();
        input = new InputContext();
        state = new StateContext();
        uI = new UIContext();

        // GetMethods returns public methods only, so a PostConstructor method must be public to
        // run here; the contexts above must already exist because these methods use them.
        var postConstructors = System.Linq.Enumerable.Where(GetType().GetMethods(), method => System.Attribute.IsDefined(method, typeof(Entitas.CodeGeneration.Attributes.PostConstructorAttribute)));
        foreach (var postConstructor in postConstructors) {
            postConstructor.Invoke(this, null);
        }
    }

    /// <summary>
    /// Resets each context in allContexts order.
    /// </summary>
    public void Reset() {
        var contexts = allContexts;
        for (int i = 0; i < contexts.Length; i++) {
            contexts[i].Reset();
        }
    }

    /// Only for internal use. Use constructor.
    [Entitas.CodeGeneration.Attributes.PostConstructor]
    public void InitializeEntityIndices() {

        // Keys game entities that have an AssetComponent by its name, so several entities sharing
        // one asset name come back together from one lookup.
        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, string>(
            Asset,
            game.GetGroup(GameMatcher.Asset),
            (e, c) => ((AssetComponent)c).name));

        // Same scheme for the state context, keyed by NameComponent.Name under the "Name"
        // constant.
        state.AddEntityIndex(new Entitas.EntityIndex<StateEntity, string>(
            Name,
            state.GetGroup(StateMatcher.Name),
            (e, c) => ((NameComponent)c).Name));
    }
}

public static class ContextsExtensions {

    // GameContext

    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithAsset(this GameContext context, string name) {
        // Returns the set of game entities whose Asset name equals the argument. It relies on the
        // index registered under Contexts.Asset; the cast fails if another index type sits under
        // that name.
        return ((Entitas.EntityIndex<GameEntity, string>)context.GetEntityIndex(Contexts.Asset)).GetEntities(name);
    }

    // StateContext

    public static System.Collections.Generic.HashSet<StateEntity> GetEntitiesWithName(this StateContext context, string Name) {
        // Returns the state entities whose Name equals the argument, read from the index that
        // InitializeEntityIndices registered.
        return ((Entitas.EntityIndex<StateEntity, string>)context.GetEntityIndex(Contexts.Name)).GetEntities(Name);
    }
}
