using System;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
	/// <summary>
	/// Creates data objects from their wire form and the wire form from data objects.
	/// </summary>
	public static class DataObjectFactory
	{
		/// <summary>
		/// Creates the activity of the given description with the parameter values of its wire form.
		/// </summary>
		/// <param name="description">The description of the activity.</param>
		/// <param name="activity">The activity on the wire (without parameter values: the defaults).</param>
		public static IActivityData CreateActivity(IActivityDescriptionData description, ActivityDataType activity)
		{
			if (description == null)
			{
				throw new ArgumentNullException("description");
			}
			if (activity == null || activity.Activity == null)
			{
				return description.Create();
			}
			return activity.Activity.ToActivity(name => description);
		}

		/// <summary>
		/// Creates the wire form of an activity; null for null.
		/// </summary>
		public static ActivityDataType CreateActivityDataType(IActivityData activity)
		{
			if (activity == null)
			{
				return null;
			}
			return new ActivityDataType { activityName = activity.ActivityName, Activity = ActivityType.FromActivity(activity) };
		}
	}
}
