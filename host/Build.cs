/*
 * Factory helpers that create GameObjects and attach common Unity components with a few fields
 * already set. Each helper returns the new object or component, so callers can nest the calls and
 * keep the reference. Obj is the base that every other helper builds on. Ui adds a RectTransform,
 * and Text, Img, Btn and Bar build on Ui. Sprite, Circle and Body attach to an object that already
 * exists.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GameHost
{
    /// <summary>Small helpers the scene builders use to make objects the way a scene file would.</summary>
    public static class Build
    {
        /// <summary>
        /// Opaque mid grey; the shop rows use it for their level pips.
        /// </summary>
        public static readonly Color Grey = new Color32(72, 72, 72, 255);

        /// <summary>
        /// With no parent the position is a world position. With a parent it is a local offset,
        /// because SetParent is called with worldPositionStays false before the position is set. z
        /// is always 0.
        /// </summary>
        public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
        {
            GameObject g = new GameObject(name);
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = new Vector3(x, y, 0);
            return g;
        }

        /// <summary>
        /// Every UI helper goes through here, so each element has its RectTransform before its
        /// graphic or control component is added.
        /// </summary>
        public static GameObject Ui(string name, Transform parent, float x = 0, float y = 0)
        {
            GameObject g = Obj(name, parent, x, y);
            g.AddComponent<RectTransform>();
            return g;
        }

        /// <summary>
        /// Hands back the same object, so a constructor call can be wrapped inline and still
        /// assigned.
        /// </summary>
        public static GameObject Inactive(GameObject g) { g.SetActive(false); return g; }

        /// <summary>
        /// Same pass-through pattern as Inactive: the object is handed to HostHooks.MakePrefab and
        /// then returned unchanged.
        /// </summary>
        public static GameObject Prefab(GameObject g) { HostHooks.MakePrefab(g); return g; }

        public static TextMeshProUGUI Text(string name, Transform parent, string text = "", float x = 0, float y = 0)
        {
            TextMeshProUGUI t = Ui(name, parent, x, y).AddComponent<TextMeshProUGUI>();
            t.text = text;
            return t;
        }

        public static Image Img(string name, Transform parent, Color color, float x = 0, float y = 0)
        {
            Image i = Ui(name, parent, x, y).AddComponent<Image>();
            i.color = color;
            return i;
        }

        /// <summary>
        /// The Image gives the button a visible graphic. A null onClick is allowed and simply
        /// leaves the button without a listener. animated adds Buttonanimation to the same object.
        /// </summary>
        public static Button Btn(string name, Transform parent, UnityAction onClick, float x = 0, float y = 0, bool animated = false)
        {
            GameObject g = Ui(name, parent, x, y);
            g.AddComponent<Image>();
            Button b = g.AddComponent<Button>();
            if (onClick != null) b.onClick.AddListener(onClick);
            if (animated) g.AddComponent<Buttonanimation>();
            return b;
        }

        public static Slider Bar(string name, Transform parent, float x = 0, float y = 0)
        {
            return Ui(name, parent, x, y).AddComponent<Slider>();
        }

        public static SpriteRenderer Sprite(GameObject g, Color color)
        {
            SpriteRenderer s = g.AddComponent<SpriteRenderer>();
            s.color = color;
            return s;
        }

        public static CircleCollider2D Circle(GameObject g, float radius, bool trigger)
        {
            CircleCollider2D c = g.AddComponent<CircleCollider2D>();
            c.radius = radius;
            c.isTrigger = trigger;
            return c;
        }

        public static Rigidbody2D Body(GameObject g, float drag = 0f)
        {
            Rigidbody2D rb = g.AddComponent<Rigidbody2D>();
            rb.drag = drag;
            return rb;
        }

        /// <summary>The object the player steers: tagged Player, with a body and a solid collider.</summary>
        public static GameObject PlayerBody(string name)
        {
            // No parent, so the body sits at the world origin. It gets a solid radius 0.5 collider
            // and a Rigidbody2D with the default drag of 0.
            GameObject g = Obj(name);
            g.tag = "Player";
            Sprite(g, Color.white);
            Body(g);
            Circle(g, 0.5f, false);
            return g;
        }

        public static Camera MainCamera(Transform parent = null)
        {
            GameObject g = Obj("Main Camera", parent);
            g.tag = "MainCamera";
            // Obj put the camera at z 0, so it is moved to z -10 here, in front of sprites drawn
            // at z 0. With a parent this is a local offset.
            g.transform.localPosition = new Vector3(0, 0, -10);
            return g.AddComponent<Camera>();
        }

        public static AudioClip Clip(string name) { return new AudioClip(name); }
    }
}
