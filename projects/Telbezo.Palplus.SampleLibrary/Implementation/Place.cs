using System;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
  /// <summary>
  /// Data class to bundle the values for one single reserved place at an incubator.
  /// Basically defines all attributes of one observed place.
  /// </summary>
  internal class Place : IComparable
  {
    /// <summary>
    /// The ObjectId that addresses the incubator
    /// </summary>
    public Guid ObjectId
    {
      // ObjectId and Position can only be set in the constructor, so a place never moves to
      // another incubator or slot.
      get;
      private set;
    }

    /// <summary>
    /// The clientId of the client that has reserved this place
    /// </summary>
    public string ClientId
    {
      // Client and sample ids stay writable after construction, so the non-empty check in the
      // constructor does not hold for later assignments.
      get;
      set;
    }

    /// <summary>
    /// The sampleId that is stored on this position
    /// </summary>
    public string SampleId
    {
      get;
      set;
    }

    /// <summary>
    /// The position that is reserved
    /// </summary>
    public int Position
    {
      get;
      private set;
    }

    /// <summary>
    /// Constructor for class
    /// </summary>
    /// <param name="objectId">The ObjectId of the incubator the place belongs to</param>
    /// <param name="clientId">The ClientId of the client that reserved the place</param>
    /// <param name="sampleId">The sample identification for the sample that is to be stored on this place</param>
    /// <param name="position">The position that is reserved</param>
    public Place(Guid objectId, string clientId, string sampleId, int position)
    {
      // The same non-empty rules as in the handler are enforced here, so a Place can never be
      // created with an empty id.
      if (String.IsNullOrEmpty(clientId))
      {
        throw new ArgumentNullException("clientId");
      }

      if (String.IsNullOrEmpty(sampleId))
      {
        throw new ArgumentNullException("sampleId");
      }

      // Only the lower bound is checked; the upper limit is the incubator's position count, which
      // this class does not know.
      if (position < 1)
      {
        throw new ArgumentOutOfRangeException("position");
      }

      ObjectId = objectId;
      ClientId = clientId;
      SampleId = sampleId;
      Position = position;
    }

    /// <summary>
    /// Method implements IComparable for usage in Linq-Algorithms.
    /// It compares the ObjectId and the Position of the objects.
    /// </summary>
    /// <param name="obj">Other object to compare to</param>
    /// <returns>0 if objects are equal, -1 if objects are different</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "If the exception is thrown, the class has too much knowledge of the class it compares to. See CompareTo() documentation")]
    public int CompareTo(object obj)
    {
      // Any non-Place argument, including null, raises ArgumentException.
      Place place = obj as Place;
      if (place == null)
      {
        throw new ArgumentException("obj is not a Place");
      }

      // Client and sample are ignored, so two places at the same incubator and position compare as
      // equal.
      if (ObjectId == place.ObjectId && Position == place.Position)
      {
        return 0;
      }

      // Different places always return -1 in both directions, so this does not give an ordering
      // and is unsuitable for sorting.
      return -1;
    }

    /// <summary>
    /// Method overrides BaseObject GetHashCode(). Sum of the hash values of ObjectId and Position
    /// </summary>
    /// <returns>Hash Code</returns>
    public override int GetHashCode()
    {
      // Equals is not overridden, so this hash is not used for equality in collections; Remove and
      // FirstOrDefault still match by reference or explicit predicate.
      return ObjectId.GetHashCode() + Position.GetHashCode();
    }
  }
}
