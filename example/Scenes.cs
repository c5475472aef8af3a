using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace naichilab.Example
{
    /// <summary>
    /// Builds each scene as its scene file would: objects, components, serialized values, prefabs,
    /// blank placeholder art, button and event wiring, and the character and event data.
    /// </summary>
    public static class Scenes
    {
        public static void Register()
        {
            SceneManager.RegisterBuilder("Common", Common);
            SceneManager.RegisterBuilder("Zukan", Zukan);
            SceneManager.RegisterBuilder("Debug_AnyScene", () => Make("Debug_AnySceneManager", null, typeof(Debug_AnySceneManager)));
            SceneManager.RegisterBuilder("Debug_EvolutionScene", DebugEvolution);
            SceneManager.RegisterBuilder("Debug_EventBalloonScene", DebugEventBalloon);
            SceneManager.RegisterBuilder("DebugMessageWindowScene", DebugMessageWindow);
            SceneManager.RegisterBuilder("Debug_WorldSerihuScene", DebugWorldSerihu);
            SceneManager.RegisterBuilder("Debug_OrbGenerate", () => Set(Make("Debug_OrbGenerate", null, typeof(Debug_OrbGenerate)).GetComponent<Debug_OrbGenerate>(), "AutoStartGenerating", true));
        }

        private static void Common()
        {
            var managers = Make("GameManager", null, typeof(GameManager), typeof(CharacterScriptableObjectManager), typeof(CharacterManager),
                typeof(SceneSwitcher), typeof(MessageWindowManager), typeof(FrontUIManager), typeof(EventDictionary), typeof(OrbGenerator),
                typeof(OrbGenerateTimer), typeof(WorldSerihuButtonManager), typeof(WorldSerihuDictionary), typeof(SerihuDictionary));
            var window = MessageWindow("MessageWindow");
            Set(managers.GetComponent<MessageWindowManager>(), "messageWindow", window);
            Set(managers.GetComponent<FrontUIManager>(), "messageWindow", window);
            var character = Make("Character", null, typeof(Image));
            character.GetComponent<Image>().sprite = Art<Sprite>("CharacterSprite");
            character.SetActive(false);
            Set(managers.GetComponent<CharacterManager>(), "character", character);
            Make("DebugObject", null, typeof(TextMeshProUGUI), typeof(DebugObject)).GetComponent<TextMeshProUGUI>().text = "DEBUG";
            Set(managers.GetComponent<CharacterScriptableObjectManager>(), "characters", Characters());
            Set(managers.GetComponent<EventDictionary>(), "events", Events());
        }

        /// <summary>
        /// Eleven forms; the stage comes from the first digit of the id's number.
        /// </summary>
        private static List<CharacterScriptableObject> Characters()
        {
            var list = new List<CharacterScriptableObject>();
            foreach (CharacterId id in Enum.GetValues(typeof(CharacterId)))
            {
                var name = id.ToString().Substring(4);
                var stage = id.ToString()[1] - '0';
                var chara = ScriptableObject.CreateInstance<CharacterScriptableObject>();
                chara.name = id.ToString();
                Set(chara, "id", id);
                Set(chara, "stage", (CharacterGrowthStage)(stage - 1));
                Set(chara, "characterName", name + "くん");
                Set(chara, "characterNameEN", name);
                Set(chara, "description", name + "くんは第" + stage + "段階の姿。");
                Set(chara, "descriptionEN", name + " is a stage " + stage + " form.");
                Set(chara, "conditions", name + "くんに育てる。");
                Set(chara, "conditionsEN", "Raise the boy into " + name + ".");
                list.Add(chara);
            }
            return list;
        }

        private static List<EventScriptableObject> Events()
        {
            return new List<EventScriptableObject>()
            {
                Event(1, true, Fields.Home, "おるすばん", "Home Alone", "ひとりで 家に いた。", "He stayed home alone.",
                    "ほめる", "しかる", "Praise him", "Scold him", CharacterStatusType.Sunao, CharacterStatusType.Unique),
                Event(2, true, Fields.Park, "すなば", "The Sandbox", "すなばで 山を つくった。", "He built a hill in the sandbox.",
                    "てつだう", "みまもる", "Help him", "Watch him", CharacterStatusType.Osyaberi, CharacterStatusType.Kappatsu),
                Event(3, false, Fields.Shrine, "おまつり", "The Festival", "おまつりに いった。", "He went to the festival.",
                    "わたあめ", "きんぎょ", "Cotton candy", "Goldfish", CharacterStatusType.Positive, CharacterStatusType.Sunao),
            };
        }

        /// <summary>
        /// Choice A raises its type by 1; choice B raises its type by 2 and lowers A's type by 1.
        /// </summary>
        private static EventScriptableObject Event(int id, bool enabled, Fields field, string title, string titleEN, string message,
            string messageEN, string selectionA, string selectionB, string selectionA_EN, string selectionB_EN,
            CharacterStatusType typeA, CharacterStatusType typeB)
        {
            var ev = ScriptableObject.CreateInstance<EventScriptableObject>();
            ev.name = "Event" + id;
            var values = new object[] { id, enabled, field, title, titleEN, message, messageEN, selectionA, selectionB, selectionA_EN, selectionB_EN };
            var names = new[] { "eventID", "enabled", "field", "title", "titleEN", "message", "messageEN", "selectionA", "selectionB", "selectionA_EN", "selectionB_EN" };
            for (int i = 0; i < names.Length; i++)
            {
                Set(ev, names[i], values[i]);
            }
            Set(ev, "thumbnail", Art<Sprite>("Event" + id + "Thumbnail"));
            Set(ev, "statusA", new List<EventScriptableObject.StatusChange>() { Change(typeA, 1) });
            Set(ev, "statusB", new List<EventScriptableObject.StatusChange>() { Change(typeB, 2), Change(typeA, -1) });
            return ev;
        }

        private static EventScriptableObject.StatusChange Change(CharacterStatusType type, int value)
        {
            return new EventScriptableObject.StatusChange() { Type = type, Value = value };
        }

        private static void Zukan()
        {
            Make("Background_ZukanSceneManager", null, typeof(Background_ZukanSceneManager));
            var panel = Make("Panel", null, typeof(RectTransform), typeof(ZukanPanelInitializer)).transform;
            var controllers = Enum.GetValues(typeof(CharacterId)).Cast<CharacterId>().Select(id => Art<RuntimeAnimatorController>(id + "Controller")).ToList();

            var characterItem = Prefab<ZukanItemInitializer_Character>("CharacterItem");
            var animated = Get<CharacterAnimatorControllerManager>(characterItem, "CharacterAnimatorControllerManager");
            Animated(animated.gameObject, controllers);
            List<ZukanItemCreator_Character>("CharacterList", panel, characterItem.gameObject);
            List<ZukanItemCreator_Event>("EventList", panel, Prefab<ZukanItemInitializer_Event>("EventItem").gameObject);
            List<ZukanItemCreator_Serihu>("SerihuList", panel, Prefab<ZukanItemInitializer_Serihu>("SerihuItem").gameObject);

            var preview = Make("Preview", panel, typeof(CharacterAnimatorControllerManager));
            Animated(preview, controllers).runtimeAnimatorController = controllers[0];
            var trigger = Make("AnimationTrigger", panel, typeof(Button), typeof(ZukanCharacterAnimationTrigger)).GetComponent<ZukanCharacterAnimationTrigger>();
            Set(trigger, "m", preview.GetComponent<CharacterAnimatorControllerManager>());
            trigger.GetComponent<Button>().onClick.AddListener(trigger.StartAnim);
        }

        /// <summary>
        /// Adds the Image and Animator a CharacterAnimatorControllerManager sits beside.
        /// </summary>
        private static Animator Animated(GameObject gameObject, List<RuntimeAnimatorController> controllers)
        {
            gameObject.AddComponent<Image>().sprite = Art<Sprite>("CharacterSprite");
            Set(gameObject.GetComponent<CharacterAnimatorControllerManager>(), "controllers", controllers);
            return gameObject.AddComponent<Animator>();
        }

        private static void List<T>(string name, Transform panel, GameObject prefab) where T : Component
        {
            var creator = Make(name, panel, typeof(T)).GetComponent<T>();
            Set(creator, "prefab", prefab);
            Fill(creator);
        }

        private static void DebugEvolution()
        {
            var manager = Make("Debug_EvolutionSceneManager", null, typeof(Debug_EvolutionSceneManager)).GetComponent<Debug_EvolutionSceneManager>();
            Set(manager, "SetCharacterIdBeforeEvolution", true);
            Set(manager, "RandomizeStatusBeforeEvolution", true);
        }

        private static void DebugEventBalloon()
        {
            var manager = Make("Debug_EventBalloonSceneManager", null, typeof(Debug_EventBalloonSceneManager)).GetComponent<Debug_EventBalloonSceneManager>();
            var balloons = Make("EventBalloons", null, typeof(EventBalloons)).GetComponent<EventBalloons>();
            var list = new List<GameObject>();
            for (int i = 1; i <= 3; i++)
            {
                var balloon = Make("Balloon" + i, balloons.transform, typeof(Image));
                balloon.GetComponent<Image>().sprite = Art<Sprite>("Balloon" + i + "Sprite");
                balloon.SetActive(false);
                list.Add(balloon);
            }
            Set(balloons, "balloons", list);
            manager.eventBalloons = balloons;
        }

        private static void DebugMessageWindow()
        {
            var manager = Make("DebugMessageWindowSceneManager", null, typeof(DebugMessageWindowSceneManager)).GetComponent<DebugMessageWindowSceneManager>();
            var window = MessageWindow("DebugMessageWindow");
            Set(manager, "messageWindow", window);
            Get<UnityEvent>(window, "onPageChanged").AddListener(manager.OnPageChanged);
            Get<UnityEvent>(window, "onTextWriteCompleted").AddListener(manager.OnTextWriteCompleted);
        }

        private static void DebugWorldSerihu()
        {
            Make("Debug_WorldSerihuSceneManager", null, typeof(Debug_WorldSerihuSceneManager));
            var button = Make("WorldSerihuButton", null, typeof(Button), typeof(WorldSerihuButtonController));
            var controller = button.GetComponent<WorldSerihuButtonController>();
            foreach (var name in new[] { "karasu", "hane" })
            {
                var animator = Make(name, button.transform, typeof(Animator)).GetComponent<Animator>();
                animator.runtimeAnimatorController = Art<RuntimeAnimatorController>(name + "Controller");
                var image = Make("Image", animator.transform, typeof(Image)).GetComponent<Image>();
                image.sprite = Art<Sprite>(name + "Sprite");
                Set(controller, name + "Anim", animator);
                Set(controller, "buttonImage", image);
            }
            button.GetComponent<Button>().onClick.AddListener(controller.ButtonClicked);
        }

        /// <summary>
        /// A message window with its text and its button, which turns the page.
        /// </summary>
        private static MessageWindow MessageWindow(string name)
        {
            var window = Make(name, null, typeof(Button), typeof(MessageWindow)).GetComponent<MessageWindow>();
            Set(window, "text", Make("Text", window.transform, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            window.GetComponent<Button>().onClick.AddListener(window.Tap);
            return window;
        }

        private static GameObject Make(string name, Transform parent, params Type[] components)
        {
            var gameObject = new GameObject(name, components);
            gameObject.transform.SetParent(parent);
            return gameObject;
        }

        /// <summary>
        /// A prefab template whose serialized references are filled with child objects.
        /// </summary>
        private static T Prefab<T>(string name) where T : Component
        {
            var component = GameObject.NewPrefab(name).AddComponent<T>();
            Fill(component);
            return component;
        }

        /// <summary>
        /// Gives each empty serialized component field a child object of its name with that
        /// component, and each empty sprite field a blank placeholder sprite.
        /// </summary>
        private static void Fill(Component component)
        {
            var fields = component.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Where(f => f.IsDefined(typeof(SerializeField), false) && f.GetValue(component) == null);
            foreach (var field in fields)
            {
                if (field.FieldType == typeof(Sprite))
                {
                    field.SetValue(component, Art<Sprite>(field.Name));
                }
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(component, Make(field.Name, component.transform, field.FieldType).GetComponent(field.FieldType));
                }
            }
        }

        /// <summary>
        /// A blank placeholder asset of that name.
        /// </summary>
        private static T Art<T>(string name) where T : UnityEngine.Object, new()
        {
            var asset = new T();
            asset.name = name;
            return asset;
        }

        private static T Set<T>(T target, string field, object value)
        {
            Host.FindField(target.GetType(), field).SetValue(target, value);
            return target;
        }

        private static T Get<T>(object target, string field)
        {
            return (T)Host.FindField(target.GetType(), field).GetValue(target);
        }
    }
}
