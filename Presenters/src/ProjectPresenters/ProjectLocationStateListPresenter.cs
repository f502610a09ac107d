/*
 * Upper-cases a set of location state names and returns them sorted in Content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;

namespace Presenters.ProjectPresenters;

/// <summary>
/// Project state list presenter
/// </summary>
public class ProjectLocationStateListPresenter : IPresenter<IEnumerable<string>, List<string>>
{
    /// <summary>
    /// Result
    /// </summary>
    public List<string> Content { get; private set; }

    /// <summary>
    /// Sorting runs after upper-casing with the default string comparer, so the order ignores the
    /// original casing.
    /// </summary>
    public void Handle(IEnumerable<string> response)
    { Content = response.Select(t => t.ToUpper()).ToList(); Content.Sort(); }
}
