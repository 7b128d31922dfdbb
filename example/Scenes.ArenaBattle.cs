// The arena's battles: the match intro with both teams' profiles and characters, the battle field
// with its six characters, the heroes' bars, its sounds, its buttons and the result, and the
// history's rows that replay a battle on the same field.
using System.Linq;
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void ArenaBattle(SceneDefinition main)
        {
            const string Root = "Tab_Arena/arena_personal/";
            string[] sounds = Enumerable.Range(1, 9).Select(i => "snd_attack0" + i)
                .Concat(new[] { "bgm_arena", "snd_object_drop", "snd_skill_activate", "snd_arena_die", "snd_arena_win", "snd_arena_lose" }).ToArray();
            // the intro and the field sit in the arena's root, wired in full
            main.Child(Root + "arenapersonalmatch", typeof(Arena_Personal_Match))
                .Child(Root + "arenapersonalfield", typeof(Arena_Personal_Field))
                .Refs(typeof(Arena_Personal), "arenapersonalmatch", Root + "arenapersonalmatch")
                .Refs(typeof(Arena_Personal), "arenapersonalfield", Root + "arenapersonalfield")
                .Refs(typeof(Arena_Personal_Match), "arenapersonalfield", Root + "arenapersonalfield")
                .Array(typeof(Arena_Personal_Match), "challenger_heroes", 3)
                .Array(typeof(Arena_Personal_Match), "challenger_characters", 3)
                .Array(typeof(Arena_Personal_Match), "opponent_heroes", 3)
                .Array(typeof(Arena_Personal_Match), "opponent_characters", 3)
                // the field's six characters, each on its animated footwalk, and the heroes' bars
                .Array(typeof(Arena_Personal_Field), "characters", 6)
                .Part(typeof(Arena_Character), "spr_footwalk", typeof(UISprite), typeof(UnityEngine.Animator))
                .Array(typeof(Arena_Personal_Field), "challenger_heroinfo", 3)
                .Array(typeof(Arena_Personal_Field), "opponent_heroinfo", 3)
                // the field's sounds by name: the music, the blows, the skills and the ending
                .Set(Root + "arenapersonalfield/audiofx", typeof(Arena_Personal_Audio), "clips", sounds.Select(n => new UnityEngine.AudioClip { name = n }).ToArray())
                // the result: a win or a loss label, shown after a battle and closed by a touch
                .Array(typeof(Arena_Personal_Result), "lbl_Result", 2)
                .Set(Root + "arenapersonalfield/arenapersonalresult/lbl_Result0", typeof(UILabel), "text", "WIN")
                .Set(Root + "arenapersonalfield/arenapersonalresult/lbl_Result1", typeof(UILabel), "text", "LOSE")
                .Inactive(Root + "arenapersonalfield/arenapersonalresult")
                // a row of the history replays its battle when touched
                .Prefab(typeof(Arena_Personal_HistoryList), "itemPrefab", typeof(Arena_Personal_HistoryItem), typeof(UIButton))
                .OnClick(typeof(Arena_Personal_HistoryItem), null, typeof(Arena_Personal_HistoryItem), "OnClick_Replay");
            // the field's buttons: faster, skip, exit and share
            foreach (var (button, method) in new[] { ("btn_fast", "OnClick_SpeedFast"), ("btn_skip", "OnClick_Skip"), ("btn_exit", "OnClick_Exit"), ("btn_share", "OnClick_Share") })
            {
                main.Child(Root + "arenapersonalfield/" + button, typeof(UIButton))
                    .Refs(typeof(Arena_Personal_Field), button, Root + "arenapersonalfield/" + button)
                    .OnClick(typeof(Arena_Personal_Field), button, typeof(Arena_Personal_Field), method);
            }
        }
    }
}
