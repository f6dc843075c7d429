using ICSharpCode.Decompiler.DebugInfo;
using ICSharpCode.Decompiler.DebugSteps;

namespace ICSharpCode.ILSpy.TextView
{
	/// <summary>
	/// Tiny pure rule for debugger stepping preview. Given the <see cref="Stepper"/>
	/// history of a decompile, a step index that was just run, and its
	/// diagnose-assigned highlight index, decides which decompiler node represents
	/// what just ran so it can be highlighted.
	/// </summary>
	/// <remarks>
	/// No highlight when the step limit is unbounded
	/// (<c>stepLimit == int.MaxValue</c>). With a highlight step, uses the
	/// recorded step whose <see cref="Stepper.Node.BeginStep"/> equals it;
	/// when that step has no range but the highlight step equals
	/// <see cref="Stepper.LimitReachedStep">LimitReachedStep</see>'s begin step,
	/// falls back to that node. Without a highlight step, uses
	/// <see cref="Stepper.LimitReachedStep">LimitReachedStep</see>, and finally
	/// the step beginning at <c>stepLimit - 1</c> when the limit is positive.
	/// </remarks>
	internal static class DebugStepHighlighter
	{
		/// <summary>
		/// Returns true and sets <paramref name="range"/> when a step can be
		/// resolved to an anchor; returns false when nothing sensible applies.
		/// </summary>
		/// <param name="stepper">The decompile's recorded step history (see
		/// <see cref="Stepper.GetStepByBeginStep"/>); carries both the per-step
		/// nodes and the <see cref="Stepper.LimitReachedStep">LimitReachedStep</see>.</param>
		/// <param name="stepLimit">The current step budget; a sentinel of
		/// <see cref="int.MaxValue"/> means "unbounded" and suppresses the
		/// highlight.</param>
		/// <param name="highlightStep">The diagnose-assigned step index to look
		/// for, or null to fall back to the limit landmark.</param>
		/// <param name="nodeLookup">Decoupled AST node -> text-range query.</param>
		/// <param name="range">The resolved text range, or default when this
		/// returns false.</param>
		public static bool TryResolve(Stepper stepper, int stepLimit, int? highlightStep, NodeLookup nodeLookup, out TextRange range)
		{
			range = default;

			// An unbounded limit means stepping is off, so nothing is highlighted.
			if (stepLimit == int.MaxValue)
			{
				return false;
			}

			if (highlightStep is int target)
			{
				if (TryGetRange(stepper.GetStepByBeginStep(target), nodeLookup, out range))
				{
					return true;
				}
				// The highlighted step itself has no mapped range, but when it is also the step
				// where the limit was reached, that node is tried instead.
				var limitStep = stepper.LimitReachedStep;
				if (limitStep != null && limitStep.BeginStep == target)
				{
					return TryGetRange(limitStep, nodeLookup, out range);
				}
				// An explicit highlight step that cannot be resolved returns false instead of
				// falling through to the limit-based landmarks below.
				return false;
			}

			if (TryGetRange(stepper.LimitReachedStep, nodeLookup, out range))
			{
				return true;
			}

			// The positive check keeps the lookup index non-negative; with a limit of 5 the step
			// beginning at 4, the last one allowed to run, is used.
			return stepLimit > 0 && TryGetRange(stepper.GetStepByBeginStep(stepLimit - 1), nodeLookup, out range);
		}

		/// <summary>
		/// Tries <see cref="Stepper.Node.ModifiedNodeCandidates"/> first, then
		/// <see cref="Stepper.Node.ModifiedNode"/>. If neither has a text-range
		/// mapping, checks <see cref="Stepper.Node.SeamAnchors"/>: for the first
		/// anchor whose owner has a mapping, a left anchor yields the EMPTY range
		/// at the owner's first char, a right one the empty range right after its
		/// last char. Finally falls back to
		/// <see cref="Stepper.Node.AncestorCandidates"/> in order; the first
		/// candidate with a text-range mapping wins.
		/// </summary>
		private static bool TryGetRange(Stepper.Node step, NodeLookup nodeLookup, out TextRange range)
		{
			range = default;
			// A null step covers a missing lookup result or an absent limit step.
			if (step == null)
			{
				return false;
			}
			// Order sets priority: modified-node candidates, then the modified node, then seam
			// anchors, then ancestors, each taking the first entry that has a mapping.
			foreach (var candidate in step.ModifiedNodeCandidates)
			{
				if (nodeLookup.TryGetRange(candidate, out range))
				{
					return true;
				}
			}
			if (step.ModifiedNode != null && nodeLookup.TryGetRange(step.ModifiedNode, out range))
			{
				return true;
			}
			foreach (var (anchorOwner, isRight) in step.SeamAnchors)
			{
				if (nodeLookup.TryGetRange(anchorOwner, out var ownerRange))
				{
					// A right anchor points just past the owner's last character, so a
					// 10-character owner starting at 40 yields the empty range at 50; a left
					// anchor yields the empty range at 40.
					int position = isRight ? ownerRange.Start + ownerRange.Length : ownerRange.Start;
					range = new TextRange(position, 0);
					return true;
				}
			}
			foreach (var ancestor in step.AncestorCandidates)
			{
				if (nodeLookup.TryGetRange(ancestor, out range))
				{
					return true;
				}
			}
			return false;
		}
	}
}
