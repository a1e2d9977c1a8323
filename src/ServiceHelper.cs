/*
 * Lets a Справочник be tested for emptiness even when it or its row list is null.
 */
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder {
    public static class ServiceHelper {
        public static bool isEmpty(this Справочник reference) {
            return reference == null || reference.СтрокиСправочника == null || reference.СтрокиСправочника.Count == 0;
        }
    }
}
