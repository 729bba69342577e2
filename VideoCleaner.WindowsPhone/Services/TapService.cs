/*
 * Handles the one-tap edits. Each tap pushes the current state to UndoService, then switches flip
 * or mirror, or steps rotation by 90 degrees, and passes the result to StreamingPreviewService.
 * Taps and undos both go through the private setters, which also call the aspect-change callback.
 */
using System;
using VideoCleaner.Analytics;

namespace VideoCleaner.Services
{
    /// <summary>
    /// The one-tap edits: flip (upside down), mirror and rotate in steps of 90 degrees.
    /// </summary>
    public class TapService
    {
        private readonly StreamingPreviewService _previewService;
        private readonly UndoService _undoService;
        private readonly Action _aspectChangeDone;

        public TapService(StreamingPreviewService previewService, UndoService undoService, Action aspectChangeDone)
        {
            _previewService = previewService;
            _undoService = undoService;
            _aspectChangeDone = aspectChangeDone;
        }

        public bool Flip { get; private set; }

        public bool Mirror { get; private set; }

        public int Rotation { get; private set; }

        public void HandleTap(string tag)
        {
            switch (tag)
            {
                case "FLIP":
                    // The undo value is the state before the tap, as 1 or 0, because UndoService
                    // works with doubles.
                    _undoService.AddUndo(SetFlip, Flip ? 1 : 0, "flip");
                    SetFlip(Flip ? 0 : 1);
                    AnalyticsLogic.LogEditFunction("Flip", Flip ? 1 : 0);
                    break;

                case "MIRROR":
                    _undoService.AddUndo(SetMirror, Mirror ? 1 : 0, "mirror");
                    SetMirror(Mirror ? 0 : 1);
                    AnalyticsLogic.LogEditFunction("Mirror", Mirror ? 1 : 0);
                    break;

                case "ROTATE":
                    _undoService.AddUndo(SetRotation, Rotation, "rotate");
                    // Steps 0, 90, 180, 270 and back to 0: (270 + 90) % 360 = 0.
                    SetRotation((Rotation + 90) % 360);
                    AnalyticsLogic.LogEditFunction("Rotate", Rotation);
                    break;
            }
        }

        public bool HasChanges()
        {
            return Flip || Mirror || Rotation != 0;
        }

        /// <summary>
        /// Takes back flip, mirror and rotation.
        /// </summary>
        public void Reset()
        {
            // Each changed edit gets its own undo, so taking back a reset needs up to three undos,
            // rotation first.
            if (Flip)
            {
                _undoService.AddUndo(SetFlip, 1, "flip");
                SetFlip(0);
            }

            if (Mirror)
            {
                _undoService.AddUndo(SetMirror, 1, "mirror");
                SetMirror(0);
            }

            if (Rotation != 0)
            {
                _undoService.AddUndo(SetRotation, Rotation, "rotate");
                SetRotation(0);
            }
        }

        private void SetFlip(double value)
        {
            // Called before the change on every set, including the sets made by undo.
            _aspectChangeDone();
            // Any non-zero value means on.
            Flip = value != 0;
            _previewService.Flip(Flip);
        }

        private void SetMirror(double value)
        {
            _aspectChangeDone();
            Mirror = value != 0;
            _previewService.Mirror(Mirror);
        }

        private void SetRotation(double value)
        {
            _aspectChangeDone();
            Rotation = (int)value;
            _previewService.Rotate(Rotation);
        }
    }
}
