/*
 * Runs a dice haggle on the current deal. Open charges the manager's tax, rolls a dealer minimum
 * and, after a delay, enables the player's dice. TryHaggle rolls the player die and then applies a
 * discount, a failure or a walkout. canConfirm stays true from a finished roll until Confirm,
 * blocking reopening meanwhile.
 */
using UnityEngine;
using System.Collections;

public class PrototypeHaggle : MonoBehaviour
{
    public PrototypeAdvTrade manager;
    public UIPanel panel;
    public UILabel lab_dice_minimum;
    public UILabel lab_dice_result;
    public UILabel lab_result_message;
    public int dice_minimum;
    public int dice_result;
    public BoxCollider bc_player_dice;
    public Animator player_dice;
    public Animator dealer_dice;

    /// <summary>
    /// Holds 0 before a roll, then 1 for success, 2 for failure and 3 for walkout; Confirm reads
    /// it.
    /// </summary>
    private int haggle_result;
    private readonly string dice_animation = "tDice";

    public bool canConfirm;

    void Start()
    {
        dealer_dice.SetTrigger("tIdle");
        player_dice.SetTrigger("tIdle");

        bc_player_dice.enabled = false;
        canConfirm = false;
    }

    public void Open()
    {
        // A finished but unconfirmed roll blocks a new haggle, so the tax isn't charged twice.
        if (canConfirm)
        {
            return;
        }

        // The balance must stay above zero after tax: with balance 100 and tax 100, the haggle is
        // refused.
        if (manager.balance - manager.tax <= 0)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_no);

            return;
        }
        
        manager.balance -= manager.tax;
        manager.lab_balance.text = manager.balance.ToString("n0");
        
        panel.alpha = 1.0f;
        lab_result_message.text = string.Empty;
        haggle_result = 0;
        canConfirm = false;

        bc_player_dice.enabled = false;

        dealer_dice.SetTrigger("tIdle");
        player_dice.SetTrigger("tIdle");

        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_gold_dec);

        // The int overload of Range excludes the upper bound, so the minimum is 2 to 5, while the
        // player's roll is 1 to 6.
        dice_minimum = Random.Range(2, 6);
        dealer_dice.SetTrigger(dice_animation + dice_minimum.ToString());
        
        // Invoke finds the method by name, so renaming SetDealerDice breaks this delay.
        Invoke("SetDealerDice", 0.8f);   
    }
    
    private void SetDealerDice()
    {
        lab_dice_minimum.text = dice_minimum.ToString();
        bc_player_dice.enabled = true;
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_timeline_loot);
    }

    public void Close()
    {
        panel.alpha = 0.0f;
        bc_player_dice.enabled = false;
        lab_dice_minimum.text = "?";
        lab_dice_result.text = "?";
    }

    public void TryHaggle()
    {
        // Disabling the collider first stops a second click from starting another roll.
        bc_player_dice.enabled = false;

        StartCoroutine(Haggle());
    }

    private IEnumerator Haggle()
    {
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_gold_dec);

        dice_result = Random.Range(1, 7);
        player_dice.SetTrigger(dice_animation + dice_result.ToString());

        yield return new WaitForSeconds(0.8f);

        lab_dice_result.text = dice_result.ToString();

        // Example with minimum 4: a roll of 5 or 6 succeeds, 2 to 4 fails, and 1 walks out. Only a
        // 1 reaches the last branch, since the minimum is at least 2.
        if (dice_result > dice_minimum)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_cheer);
            
            lab_result_message.text = "흥정 성공 \n흥정 시 할인률 : [00FF6BFF]" + manager.haggle_rate * 100f + " %[-]\n";
            
            long temp_d_suggest_price = manager.d_suggest_price[manager.cur_deal - 1];
            // cur_deal indexes the deal arrays 1-based. Example: price 1,000 with haggle_rate 0.1
            // gives 1000 × 90 × 0.01 = 900, and the long cast drops any fraction.
            long sel_suggest_price = (long)(temp_d_suggest_price * (100f - manager.haggle_rate * 100f) * 0.01f);

            lab_result_message.text += string.Format("할인 전 제안가  :  {0}\n할인 후 제인가  :  [00FF6BFF]{1}[-]", temp_d_suggest_price.ToString("n0"), sel_suggest_price.ToString("n0"));

            manager.d_suggest_price[manager.cur_deal - 1] = sel_suggest_price;
            manager.lab_suggest_price.text = (sel_suggest_price).ToString("n0");
            manager.lab_total_price.text = (sel_suggest_price * manager.d_amount[manager.cur_deal - 1]).ToString("n0");
            manager.lab_a_profit.text = ((manager.d_cost_price[manager.cur_deal - 1] - sel_suggest_price) * manager.d_amount[manager.cur_deal - 1]).ToString("n0");

            haggle_result = 1;
        }
        else if (dice_result <= dice_minimum && dice_result > 1)
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_artifact_break);
            lab_result_message.text = "흥정 실패";
            haggle_result = 2;
        }
        else
        {
            Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_hero_fire);
            lab_result_message.text = "상인이 삐져서 뛰쳐나감";
            haggle_result = 3;
        }

        canConfirm = true;
    }

    public void Confirm()
    {
        if (!canConfirm)
        {
            return;
        }
        canConfirm = false;

        // On a walkout, the manager rejects the deal before the panel closes.
        switch (haggle_result)
        {
            case 1:
                Close();
                break;
            case 2:
                Close();
                break;
            case 3:
                manager.OnClickReject();
                Close();
                break;
        }

    }
}
