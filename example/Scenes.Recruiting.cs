// The hero tab's recruiting page: a recruit item for each row of recruititem, their price, ticket
// and wait rows, and the recruit view with its tier bars, its gold and ticket rows and the skip
// row that shows the time left and the skip's cost.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void Recruiting(SceneDefinition main)
        {
            foreach (int id in new[] { 0, 1, 2, 3, 4, 8, 9 })
            {
                main.Child("HeroManager/svList1/recruitItem" + id, typeof(RecruitItem))
                    .Set("HeroManager/svList1/recruitItem" + id, typeof(RecruitItem), "ID", id);
            }
            main.Array(typeof(RecruitItem), "buyInfoObjs", 2, typeof(UISprite))
                .Array(typeof(RecruitItem), "timeInfoObjs", 1, typeof(UISprite))
                .Under(typeof(RecruitItem), "buyInfoObjs0", "lbl_itemPrice")
                .Under(typeof(RecruitItem), "buyInfoObjs1", "lbl_ticketCount")
                .Under(typeof(RecruitItem), "timeInfoObjs0", "countTimer")
                .Array(typeof(RecruitSelectView), "pb_prob", 5)
                .Array(typeof(RecruitSelectView), "lbl_prob", 5)
                .Array(typeof(RecruitSelectView), "waitObj", 2)
                .Array(typeof(RecruitSelectView), "skipObj", 1, typeof(CountdownTimer))
                .Under(typeof(RecruitSelectView), "waitObj0", "lbl_price")
                .Under(typeof(RecruitSelectView), "waitObj1", "lbl_ticket")
                .Under(typeof(RecruitSelectView), "skipObj0", "lbl_SkipCost");
        }
    }
}
