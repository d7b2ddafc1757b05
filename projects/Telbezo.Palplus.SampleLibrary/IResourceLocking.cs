/*
 * Robot lock per scheduler kind. AcquireLock returns whether the lock was obtained and ReturnLock
 * gives it back. HasAnyLock and HasRobotLock report what is held, and RobotLockFree is a
 * parameterless event.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;

    public interface IResourceLocking
    {
        event Action RobotLockFree;

        bool AcquireLock(SchedulerKind schedulerKind);

        void ReturnLock(SchedulerKind schedulerKind);

        bool HasAnyLock();

        bool HasRobotLock(SchedulerKind schedulerKind);
    }
}
