// Stands in for Behavior Designer's behaviour tree: it keeps the variables set on it and whether it
// is enabled. No tree runs here (the tree assets are not part of the scripts).
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class Behavior : MonoBehaviour
    {
        private Dictionary<string, object> variables = new Dictionary<string, object>();

        public void Start()
        {
            EnableBehavior();
        }

        public void EnableBehavior()
        {
            enabled = true;
        }

        public void DisableBehavior()
        {
            enabled = false;
        }

        public void SetVariableValue(string name, object value)
        {
            variables[name] = value;
        }
    }

    public class BehaviorTree : Behavior
    {
    }
}
