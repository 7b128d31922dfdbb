// The prototype tools' own scenes, loaded when the start's command line gives their build index:
// 2 the battle prototype (the values with an edit button beside each, the shared edit panel, the
// rank marks F to SS, the roll button and the restart panel), 3 the trade prototype (the deal with
// its buttons, the rank marks, the dealer edit with a row for each of the ten dealers, and the
// haggle's dice). Neither asks the server anything.
using System;
using UnityEngine;
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void Prototypes()
        {
            Scene.Register(2, PrototypeBattle());
            Scene.Register(3, PrototypeTrade());
        }

        // 2: the battle prototype, saved with a team of 3,500 battle power (rank C) against a
        // monster of 20,000 health
        static SceneDefinition PrototypeBattle()
        {
            SceneDefinition scene = new SceneDefinition()
                .Add(typeof(SoundPool))
                .Add(typeof(PrototypeAdvBattle))
                .Add(typeof(PrototypeEdit))
                .Add(typeof(PrototypeRestart))
                .With(typeof(SoundPool), typeof(AudioSource));
            Popup(scene, typeof(PrototypeEdit));
            Popup(scene, typeof(PrototypeRestart));
            RankMarks(scene, typeof(PrototypeAdvBattle));
            // an edit button beside each value's label
            foreach (PrototypeAdvBattle.EDIT_TYPE type in Enum.GetValues(typeof(PrototypeAdvBattle.EDIT_TYPE)))
            {
                string path = "PrototypeAdvBattle/btn_" + type.ToString().ToLowerInvariant();
                scene.Child(path, typeof(PrototypeEditButton), typeof(BoxCollider))
                    .Set(path, typeof(PrototypeEditButton), "type", type);
            }
            foreach (var (field, value) in new[] { ("hero1_bp", 1000), ("hero2_bp", 1000), ("hero3_bp", 1000), ("ship_bp", 500), ("p_max_hp", 100), ("m_max_hp", 20000), ("m_dmg", 25) })
                scene.Set("PrototypeAdvBattle", typeof(PrototypeAdvBattle), field, value);
            return scene;
        }

        // 3: the trade prototype; the dealer edit is saved with ten dealers (dealer n offers ten
        // goods worth n × 1,200 for n × 1,000), a team of 400 trade power against a dungeon of 400
        // (rank C) and a pot of 100,000; the run starts when they are confirmed
        static SceneDefinition PrototypeTrade()
        {
            SceneDefinition scene = new SceneDefinition()
                .Add(typeof(SoundPool))
                .Add(typeof(PrototypeAdvTrade))
                .Add(typeof(PrototypeDealerEdit))
                .Add(typeof(PrototypeHaggle))
                .With(typeof(SoundPool), typeof(AudioSource))
                .Array(typeof(PrototypeDealerEdit), "input_cost_price", 10)
                .Array(typeof(PrototypeDealerEdit), "input_suggest_price", 10)
                .Array(typeof(PrototypeDealerEdit), "input_amount", 10);
            Popup(scene, typeof(PrototypeDealerEdit));
            Popup(scene, typeof(PrototypeHaggle));
            RankMarks(scene, typeof(PrototypeAdvTrade));
            for (int i = 0; i < 10; i++)
            {
                Input(scene, "input_cost_price" + i, (i + 1) * 1200);
                Input(scene, "input_suggest_price" + i, (i + 1) * 1000);
                Input(scene, "input_amount" + i, 10);
            }
            foreach (var (field, value) in new[] { ("input_hero1_tp", 100), ("input_hero2_tp", 100), ("input_hero3_tp", 100), ("input_ship_tp", 100), ("input_dungeon_tp", 400), ("input_gold_pot", 100000) })
                Input(scene, field, value);
            return scene;
        }

        // a popup is a panel of its own, hidden until opened
        static void Popup(SceneDefinition scene, Type popup)
        {
            scene.With(popup, typeof(UIPanel))
                .Refs(popup, "panel", popup.Name)
                .Set(popup.Name, typeof(UIPanel), "alpha", 0f);
        }

        // a mark for each rank, F (1) to SS (8)
        static void RankMarks(SceneDefinition scene, Type manager)
        {
            scene.Array(manager, "rank_marks", 8, typeof(UISprite));
            for (int i = 0; i < 8; i++)
                scene.Set(manager.Name + "/rank_marks" + i, typeof(PrototypeRankParam), "rank", i + 1);
        }

        static void Input(SceneDefinition scene, string field, int value)
        {
            scene.Set("PrototypeDealerEdit/" + field, typeof(UIInput), "value", value.ToString());
        }
    }
}
