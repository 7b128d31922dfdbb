/*
 * Holds one skill id, with 0 treated as no skill by Team.Calculate, and passes itself to
 * onModifyData each time SetSkill sets it.
 */
namespace TheLogData
{
	public class Skill
	{
		public delegate void OnModifyData( Skill data );
		public OnModifyData onModifyData;

		public SecureVariable.SecureVar<int> id = new SecureVariable.SecureVar<int>();

		public Skill()
		{
			id.Value = 0;
		}

		public void SetSkill( int id )
		{
			this.id.Value = id;

			if( onModifyData != null )
			{
				onModifyData( this );
			}
		}
	}
}
