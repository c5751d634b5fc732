/*
 * Every locally stored entity has a Guid Id and the IsDirty flag that GetDirtyEntities and
 * SetDirtyFalse work on.
 */
using System;
namespace Privelia.Mobile.Repository.Contracts
{
	public interface ILocalEntity
	{
		Guid Id { get; set; }
		bool IsDirty { get; set; }
	}
}
