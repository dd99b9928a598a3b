/*
 * Declares the AutomazioneHangfireJob contract. Deletion takes an Expression predicate over the
 * entity, so callers pick the jobs with a lambda, and a parameterless query returns
 * ParametriSchedulazioneObject.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
	public interface IAutomazioneHangfireJobService : IBaseAziendaService<AutomazioneHangfireJob>
	{
		Task DeleteHangfireJobFromDbAndSchedulerAsync(Expression<Func<AutomazioneHangfireJob, bool>> where);

		Task<ParametriSchedulazioneObject> RecuperoParametriSchedulazioneAsync();
	}
}
