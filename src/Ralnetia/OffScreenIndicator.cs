using System.Collections.Generic;
using UnityEngine;
namespace Ralnetia
{
    /// <summary>
    /// Points at registered targets that are off the screen. Each target gets its own copy of the
    /// indicator object for its id, kept on the screen's edge toward the target and hidden while the
    /// target is on the screen.
    /// </summary>
    public class OffScreenIndicator : MonoBehaviour
    {
        public GameObject[] Indicators;
        public List<FixedTarget> targets = new List<FixedTarget>();
        private Dictionary<Transform, GameObject> shown = new Dictionary<Transform, GameObject>();

        public void AddIndicator(Transform target, int indicatorID)
        {
            targets.Add(new FixedTarget { target = target, indicatorID = indicatorID });
        }

        public void RemoveIndicator(Transform target)
        {
            targets.RemoveAll(t => t.target == target);
            GameObject indicator;
            if (shown.TryGetValue(target, out indicator))
            {
                Destroy(indicator);
                shown.Remove(target);
            }
        }

        void Update()
        {
            Camera cam = Camera.main;
            foreach (FixedTarget t in targets)
            {
                if (!t.target)
                    continue;
                GameObject indicator;
                if (!shown.TryGetValue(t.target, out indicator))
                {
                    indicator = Instantiate(Indicators[t.indicatorID]);
                    indicator.transform.SetParent(transform);
                    shown[t.target] = indicator;
                }
                Vector3 p = cam.WorldToScreenPoint(t.target.position);
                bool onScreen = p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
                indicator.SetActive(!onScreen);
                if (!onScreen)
                    indicator.transform.position = EdgePoint(p);
            }
        }

        // Where the line from the screen's centre toward the target leaves the screen. A target
        // behind the camera is mirrored, so the indicator still points the way to turn.
        static Vector3 EdgePoint(Vector3 p)
        {
            Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            Vector3 d = p - centre;
            if (p.z < 0)
                d = d * -1f;
            d.z = 0f;
            return centre + d * Mathf.Min(centre.x / Mathf.Abs(d.x), centre.y / Mathf.Abs(d.y));
        }
    }
}
