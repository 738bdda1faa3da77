using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Management;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Implements a chain of responsibilities to sanitize a sensitive string.
    /// Each sanitizer instance implements a concrete sanitization logic, based on which
    /// the sensitive string will be sanitized.
    /// To apply multiple sanitizations, chain instances of sanitizers together.
    /// </summary>
    public abstract class SensitiveDataSanitizer
    {
        private SensitiveDataSanitizer next = null;

        protected abstract string SanitizeInternal(string input);

        public SensitiveDataSanitizer SetNext(SensitiveDataSanitizer next)
        {
            this.next = next;
            // This returns the new link rather than this, so a.SetNext(b).SetNext(c) builds a→b→c.
            return next;
        }

        public string Sanitize(string input)
        {
            var output = this.SanitizeInternal(input);

            // A null result from a later stage is replaced by this stage's output.
            return next?.Sanitize(output) ?? output;
        }

        public SensitiveDataSanitizer Chain(params SensitiveDataSanitizer[] sanitizers)
        {
            SensitiveDataSanitizer current = this;

            // Links are overwritten in order, and an empty array leaves the chain unchanged. The
            // same instance must not appear twice, or Sanitize never ends.
            foreach (var sanitizer in sanitizers)
            {
                current = current.SetNext(sanitizer);
            }

            return this;
        }
    }
}
