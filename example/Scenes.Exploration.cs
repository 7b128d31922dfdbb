// The exploration dungeon's screen: the board's row of field slots under the field controller.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void ExplorationDungeon(SceneDefinition main)
        {
            main.Array(typeof(AdventureExplore_FieldController), "fieldList", 6);
        }
    }
}
