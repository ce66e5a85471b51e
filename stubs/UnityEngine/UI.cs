// Stand-in for the Unity engine's UI and navigation (not the engine itself).
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>Kept within 0 to 1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Slider : Behaviour
    {
    }
}

namespace UnityEngine.AI
{
    /// <summary>Moves its object straight toward the destination at speed, each frame.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3? target;
        public float speed = 3.5f;
        public bool autoBraking = true;
        public bool pathPending => false;

        public Vector3 destination
        {
            get => target ?? transform.position;
            set => target = value;
        }

        public float remainingDistance => (destination - transform.position).magnitude;

        void Update()
        {
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
        }
    }
}
