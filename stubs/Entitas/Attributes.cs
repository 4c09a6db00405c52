// Working replacement of the Entitas runtime (written from the callers in src/): the code-generator attributes, kept as plain markers.
using System;

namespace Entitas.CodeGeneration.Attributes {

    public class ContextAttribute : Attribute {
        public readonly string contextName;

        public ContextAttribute(string contextName) {
            this.contextName = contextName;
        }
    }

    public class UniqueAttribute : Attribute {
    }

    public class DontGenerateAttribute : Attribute {
        public readonly bool generateIndex;

        public DontGenerateAttribute(bool generateIndex = true) {
            this.generateIndex = generateIndex;
        }
    }

    public class EntityIndexAttribute : Attribute {
    }

    public class EventAttribute : Attribute {
        public readonly bool bindToEntity;

        public EventAttribute(bool bindToEntity) {
            this.bindToEntity = bindToEntity;
        }
    }

    public class PostConstructorAttribute : Attribute {
    }
}
