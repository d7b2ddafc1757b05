using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
  /// <summary>
  /// This is a simple handler implementation to coordinate the resource usage of incubators.
  /// For each incubator, it keeps the number of places for that incubator as well as a list
  /// of reserved places at the incubator for that incubator.
  /// The incubator resource handler must be initialized before it can be used.
  /// <see cref="Initialize"/>
  /// </summary>
  public class IncubatorResourceHandler
  {
    /// <summary>
    /// Singleton instance
    /// </summary>
    private static readonly IncubatorResourceHandler instance = new IncubatorResourceHandler();

    /// <summary>
    /// The list of available incubator - tells how many slots are available for an incubator
    /// </summary>
    private readonly IDictionary<Guid, int> availableIncubators = new Dictionary<Guid, int>();

    /// <summary>
    /// The list of reserved positions - this is a combination of the incubator and the slot in this incubator
    /// </summary>
    private readonly IList<Place> reservedPositions = new List<Place>();

    /// <summary>
    /// Tells whether the handler has been initialized
    /// </summary>
    private bool initialized;

    /// <summary>
    /// Gets singleton instance
    /// </summary>
    /// <returns>Singleton instance of incubator resource handler</returns>
    public static IncubatorResourceHandler Instance()
    {
      return instance;
    }

    /// <summary>
    /// Initializes the IncubatorResourceHandler for use. Reads necessary parameters from the machine
    /// database to initialize the class. Successfull initialization is required for each use of the
    /// IncubatorResourceHandler.
    /// </summary>
    /// <param name="incubators">List of incubators. Each incubator must provide the PositionCount parameter</param>
    public void Initialize(IEnumerable<IMachineObjectData> incubators)
    {
      // A second call is ignored even with a different incubator list; call Reset first to load a
      // new configuration.
      if (initialized)
      {
        return;
      }

      // An incubator with an error stops the loop with an exception, leaving earlier incubators
      // added and the handler still uninitialized, so a retry without Reset can hit a duplicate
      // key.
      foreach (IMachineObjectData incubator in incubators)
      {
        if (incubator.HasError)
        {
          throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Error while reading from Incubator '{0}'", incubator.Name));
        }

        // Read positions from machine database - Throws an exception if config error occurs!
        var positionCount = MachineObjectHelper.GetParameterAndThrowExceptionIfNotAvailable("PositionCount", incubator);
        // Dictionary.Add throws on a repeated ObjectId, so each incubator may appear only once in
        // the list. The cast keeps only the integer part of the configured count.
        availableIncubators.Add(incubator.ObjectId, (int)positionCount.Value);
      }

      // After initialization is complete, the resource handler is ready to use and all methods can be called successfully
      initialized = true;
    }

    /// <summary>
    /// Tries to reserve a position at an incubator for the given clientId and sampleId.
    /// Only one position can be reserved at a time. An exception is thrown if no position could be reserved.
    /// </summary>
    /// <param name="incubatorObjectId">The ObjectId of the incubator where the position shall be reserved</param>
    /// <param name="clientId">The id of the client requesting the reservation</param>
    /// <param name="sampleId">The sample identification for the sample that shall be stored on this position</param>
    /// <returns>The value of the reserved incubator position</returns>
    public int ReservePlace(Guid incubatorObjectId, string clientId, string sampleId)
    {
      // An empty string is rejected the same way as null, so both report ArgumentNullException.
      if (String.IsNullOrEmpty(clientId))
      {
        throw new ArgumentNullException("clientId");
      }

      if (String.IsNullOrEmpty(sampleId))
      {
        throw new ArgumentNullException("sampleId");
      }

      // The argument checks run before the initialization check, so bad arguments are reported
      // even on an uninitialized handler.
      if (!initialized)
      {
        throw new InvalidOperationException("Object must be Initialized before first use");
      }

      if (!availableIncubators.ContainsKey(incubatorObjectId))
      {
        throw new PalOperationFailedException("Passed ObjectID is not of an Incubator");
      }

      // Checking the count first gives a clear error for a full incubator instead of falling
      // through the whole position loop.
      if (NumberOfFreePlaces(incubatorObjectId) == 0)
      {
        throw new PalOperationFailedException("No space left in this incubator: Call NumberOfFreePlaces() before reserving");
      }

      // Positions are numbered from 1 to the configured count inclusive; with a count of 4 the
      // loop tries 1, 2, 3, 4 and takes the lowest one not reserved, so freed gaps are reused
      // first.
      for (int positionIndex = 1; positionIndex <= availableIncubators[incubatorObjectId]; positionIndex++)
      {
        if (!IsPlaceReserved(incubatorObjectId, positionIndex))
        {
          // Position is not yet reserved, thus, the next client can use it
          reservedPositions.Add(new Place(incubatorObjectId, clientId, sampleId, positionIndex));
          // Nothing checks whether this client and sample already hold a place, so repeated calls
          // reserve further positions for the same pair.
          return positionIndex;
        }
      }

      // An unknown error occurred - Should never happen
      throw new PalOperationFailedException("No space left in this incubator: Call NumberOfFreePlaces() before reserving");
    }

    /// <summary>
    /// Frees the given position for this incubator. If the position was not reserved, then this method will throw an exception.
    /// Note that the position has to be a valid position, thus, a value of at least 1.
    /// </summary>
    /// <param name="incubatorObjectId">The ObjectId of the incubator where the position shall be freed</param>
    /// <param name="position">The position that shall be freed at the incubator</param>
    public void FreePlace(Guid incubatorObjectId, int position)
    {
      // Position 0 and negatives are never valid, since numbering starts at 1. Positions above the
      // configured count are not rejected here and simply report as not reserved.
      if (position < 1)
      {
        throw new ArgumentOutOfRangeException("position");
      }

      // Unlike ReservePlace, this method and IsPlaceReserved do not check initialization; before
      // Initialize every incubator id is unknown and fails here.
      if (!availableIncubators.ContainsKey(incubatorObjectId))
      {
        throw new PalOperationFailedException("Passed ObjectID is not of an Incubator");
      }

      if (!IsPlaceReserved(incubatorObjectId, position))
      {
        throw new PalOperationFailedException("Given position was not reserved: Call IsPlaceReserved() first");
      }

      // Only one entry exists per incubator and position because ReservePlace never hands out a
      // reserved position, so removing the first match frees the slot completely.
      Place itemToRemove = reservedPositions.FirstOrDefault(p => p.ObjectId == incubatorObjectId && p.Position == position);
      reservedPositions.Remove(itemToRemove);
    }

    /// <summary>
    /// Frees all places observed for the given clientId/sampleId tuple
    /// </summary>
    /// <param name="clientId">The id of the client that observed the places</param>
    /// <param name="sampleId">The sample identification for the sample that shall be stored on this position</param>
    public void FreeAllPlaces(string clientId, string sampleId)
    {
      // Both ids must match; freeing by client alone or sample alone is not possible.
      if (String.IsNullOrEmpty(clientId))
      {
        throw new ArgumentNullException("clientId");
      }

      if (String.IsNullOrEmpty(sampleId))
      {
        throw new ArgumentNullException("sampleId");
      }

      // ToList copies the matches first, because removing from reservedPositions while enumerating
      // the lazy Where query would invalidate the enumerator. No matches leaves the list unchanged
      // without error.
      foreach (Place freePlace in reservedPositions.Where(p => p.ClientId == clientId && p.SampleId == sampleId).ToList())
      {
        reservedPositions.Remove(freePlace);
      }
    }

    /// <summary>
    /// Returns the number of free positions on this incubator
    /// </summary>
    /// <param name="incubatorObjectId">The ObjectId of the incubator to check</param>
    /// <returns>Number of free positions</returns>
    public int NumberOfFreePlaces(Guid incubatorObjectId)
    {
      if (!initialized)
      {
        throw new InvalidOperationException("Object must be Initialized before first use");
      }

      if (!availableIncubators.ContainsKey(incubatorObjectId))
      {
        throw new PalOperationFailedException("Passed ObjectID is not of an Incubator");
      }

      // Free count is capacity minus reservations for this incubator; with 10 positions and 3
      // reserved it returns 7.
      return availableIncubators[incubatorObjectId] - reservedPositions.Count(p => p.ObjectId == incubatorObjectId);
    }

    /// <summary>
    /// Returns the total number of places at the given incubator. A position allocation does not affect this value.
    /// </summary>
    /// <param name="incubatorObjectId">The ObjectId of the incubator to check</param>
    /// <returns>Overall count of positions at that incubator</returns>
    public int NumberOfTotalPlaces(Guid incubatorObjectId)
    {
      if (!initialized)
      {
        throw new InvalidOperationException("Object must be Initialized before first use");
      }

      if (!availableIncubators.ContainsKey(incubatorObjectId))
      {
        throw new PalOperationFailedException("Passed ObjectID is not of an Incubator");
      }

      return availableIncubators[incubatorObjectId];
    }

    /// <summary>
    /// Checks if the given position is reserved at the given incubator
    /// </summary>
    /// <param name="incubatorObjectId">The incubator ObjectId to check with the requirements of the method</param>
    /// <param name="position">The position on the incubator to check if it is observed</param>
    /// <returns>True if position is observed, false otherwise</returns>
    public bool IsPlaceReserved(Guid incubatorObjectId, int position)
    {
      if (position < 1)
      {
        throw new ArgumentOutOfRangeException("position");
      }

      if (!availableIncubators.ContainsKey(incubatorObjectId))
      {
        throw new PalOperationFailedException("Passed ObjectID is not of an Incubator");
      }

      // Reservations are matched by incubator and position only; client and sample are not
      // considered.
      return reservedPositions.FirstOrDefault(p => p.ObjectId == incubatorObjectId && p.Position == position) != null;
    }

    /// <summary>
    /// This method assumes that one object id only has one client active at the same time who has
    /// reserved just to place in that incubator, thus, it searches for the position of the first
    /// element with the given incubatorObjectId.
    /// </summary>
    /// <param name="incubatorObjectId">The ObjectId of the incubator to get the position for</param>
    public int GetReservedPosition(Guid incubatorObjectId)
    {
      // Returns the lowest-added reservation for the incubator, not the lowest position, so with
      // several reservations the result depends on reservation order.
      Place foundPlace = reservedPositions.FirstOrDefault(p => p.ObjectId == incubatorObjectId);
      // No initialization or incubator check here; an unknown incubator and an incubator without
      // reservations both end in this exception.
      if (foundPlace == null)
      {
        throw new PalOperationFailedException("Vial unknown");
      }

      return foundPlace.Position;
    }

    /// <summary>
    /// Resets the state of this handler to uninitialized
    /// </summary>
    public void Reset()
    {
      // Clearing the flag first makes the reservation methods reject use until Initialize is
      // called again.
      initialized = false;
      reservedPositions.Clear();
      availableIncubators.Clear();
    }
  }
}
