// Working replacement of the Entitas runtime (written from the callers in src/): the component marker interface.
namespace Entitas {

    public interface IComponent {
    }
}
