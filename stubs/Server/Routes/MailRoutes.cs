// The server stand-in's mailbox and coupons.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Log_ProtoBuf_Data;

namespace GameServerStandin
{
    public sealed partial class GameServer
    {
        // a coupon's gift waits in the mailbox a week
        const long CouponMailMs = 7L * 24 * 3600 * 1000;

        void RegisterMailRoutes()
        {
            Get("user/mail/list", MailList);
            Post("user/mail/apply", ApplyMail);
            Post("coupon/consume", ConsumeCoupon);
        }

        // the mails not yet received; a mail past its limit is gone
        object MailList(Call c)
        {
            c.account.mails.RemoveAll(m => m.limit <= Now());
            UserMailList list = new UserMailList();
            list.mails.AddRange(c.account.mails);
            return list;
        }

        // the mail's goods go to the player and the mail leaves the mailbox; -1 no such mail (or
        // past its limit)
        object ApplyMail(Call c)
        {
            Account a = c.account;
            long id = c.Body<Int64Value>().value;
            UserMail mail = a.mails.FirstOrDefault(m => m.id == id && m.limit > Now());
            if (mail == null)
                return Fail(new Result(), -1);
            a.mails.Remove(mail);
            a.player.gold += mail.goods.gold;
            a.player.diamond += mail.goods.diamond;
            foreach (var item in mail.goods.items)
                a.AddItem(item.Key, item.Value);
            return new Result();
        }

        // a coupon of the coupon table puts its goods into the mailbox; -1 not a coupon code (16
        // base32 characters whose first 10 bytes carry their check value), -5 no such coupon, -3
        // before its start, -4 from its end on, -6 this account used it, -7 this account used
        // another coupon of its type
        object ConsumeCoupon(Call c)
        {
            Account a = c.account;
            string code = (c.Body<StringValue>().value ?? "").ToUpperInvariant();
            if (!IsCouponCode(code))
                return Fail(new Result(), -1);
            JsonObject row = data.Rows("coupon").FirstOrDefault(r => GameData.Str(r, "code") == code);
            if (row == null)
                return Fail(new Result(), -5);
            if (Now() < CouponDate(row, "start"))
                return Fail(new Result(), -3);
            if (Now() >= CouponDate(row, "end"))
                return Fail(new Result(), -4);
            if (a.coupons.Contains(code))
                return Fail(new Result(), -6);
            int type = GameData.Int(row, "type");
            if (data.Rows("coupon").Any(r => a.coupons.Contains(GameData.Str(r, "code")) && GameData.Int(r, "type") == type))
                return Fail(new Result(), -7);
            a.coupons.Add(code);
            Goods goods = new Goods { gold = GameData.Int(row, "gold"), diamond = GameData.Int(row, "diamond") };
            if (GameData.Int(row, "count") > 0)
                goods.items[GameData.Int(row, "item")] = GameData.Int(row, "count");
            a.mails.Add(new UserMail { id = a.NextId(), title = GameData.Str(row, "name"), description = GameData.Str(row, "desc"), goods = goods, limit = Now() + CouponMailMs });
            return new Result();
        }

        // the client's check of a code, on a code of just 16 characters
        static bool IsCouponCode(string code)
        {
            if (code.Length != 16 || code.Any(ch => (ch < 'A' || ch > 'Z') && (ch < '2' || ch > '7')))
                return false;
            CRC16 crc = new CRC16();
            crc.update(Base32.FromBase32String(code), 0, 10);
            return crc.checksum() == 0;
        }

        // a day of the coupon's row ("2020-01-01"), from its first moment, UTC, in milliseconds
        static long CouponDate(JsonObject row, string key)
        {
            return DateTimeOffset.Parse(GameData.Str(row, key), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal).ToUnixTimeMilliseconds();
        }
    }
}
