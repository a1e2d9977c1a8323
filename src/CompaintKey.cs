/*
 * Key pairing an article code with a serial so rows can be matched on both; two keys are equal
 * only when both fields match.
 */
using System;

namespace InternetOrder
{
    public class CompaintKey : IEquatable<CompaintKey>{
        public int    Article;
        public string Serial;
        public bool Equals(CompaintKey other) {
            return (Article == other.Article && Serial == other.Serial);
        }
        public override int GetHashCode() {
            int sHash = (Serial == null ? 0 : Serial.GetHashCode());
            int hashArticle = Article.GetHashCode();
            // Example: Article 5 with a null Serial hashes to 0 ^ 5 = 5.
            return sHash ^ hashArticle;
        }
        public override bool Equals(object obj) {
            if (obj is CompaintKey)
                return Equals(obj as CompaintKey);

            // Any object that is not a CompaintKey, null included, compares unequal here.
            return ReferenceEquals(this, obj);
        }
    }
}
