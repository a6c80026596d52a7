/*
 * Holds one staff entry as plain text values: image, name, role and email.
 */
namespace EVVEVAN.WCMS.Web.UIBindings.Model {
    public class AboutMenuItemView {
        public string Image { get; set; }
        public string Name { get; set; }
        public string Role { get; set; }
        public string Email { get; set; }
    }
}
