/*
 * Builds a fixed catalogue of medication entries, each pairing a number with a display name and a
 * type code, and returns it as a fresh list. The entries are added in alphabetical order of name,
 * and the numbers run without gaps from 2 to 161, so the list always holds 160 entries. Only three
 * type codes occur: 1, 2 and 3. No field or shared state is touched, so the method can be called
 * any number of times, in any order, and each call returns an identical, independent list.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.ComponentModel;



namespace Garvedex.TIARAextension
{
    public partial class TiaraPatientDataToXML : INotifyPropertyChanged
    {
        //-----------------------------section Medications--------------------------------

        private List<MedicationStruct> GetMedicationAttributes()
        {
            // A new list is created on every call rather than kept in a field, so a caller that
            // sorts, filters or removes entries changes only its own copy and never affects later
            // calls; the cost is rebuilding all 160 entries each time.
            List<MedicationStruct> medicationStructs = new List<MedicationStruct>();

            // MediIndex is written out by hand rather than taken from the loop position or list
            // count, so it stays tied to the entry even if a caller reorders the list. The first
            // entry starts at 2, and each following entry is exactly one higher. As a result, list
            // position always equals MediIndex minus 2: Aciclovir is at position 0 with index 2,
            // and Vancomycin is at position 157 with index 159.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 2, MediName = "Aciclovir", MediType = 3 });
            // Alphabetical order and index order agree throughout. To keep both, a new name added
            // in the middle would need all later indices to be shifted up by one. Appending it at
            // the end with index 162 keeps the existing numbers but breaks the alphabetical order.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 3, MediName = "Amantadin", MediType = 3 });
            // Type 1 is by far the most common code in the catalogue. Types 2 and 3 are spread
            // through the alphabet, not grouped, so a caller that needs one type must filter on
            // MediType rather than take a range of indices.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 4, MediName = "Amikacin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 5, MediName = "Amoxicillin", MediType = 1 });
            // A combination product gets its own entry and index rather than being built from its
            // parts. Amoxicillin is 5 and "Amoxicillin and Clavulanate" is 6, so a match must
            // compare the whole name. A prefix or Contains test for "Amoxicillin" would return
            // both entries.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 6, MediName = "Amoxicillin and Clavulanate", MediType = 1 });
            // This is the first entry with type 2. The type code is independent of the index, so
            // neighbouring indices can carry any of the three codes: 6 is type 1, 7 is type 2, and
            // 8 is type 1 again.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 7, MediName = "Amphotericin B", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 8, MediName = "Ampicillin", MediType = 1 });
            // Same pattern as the entry just above: "Ampicillin and Sulbactam" sorts right after
            // Ampicillin, because a shorter name comes before the same name followed by more text.
            // This keeps each base name next to its combinations in both the list and the index
            // sequence.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 9, MediName = "Ampicillin and Sulbactam", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 10, MediName = "Anidulafungin", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 11, MediName = "Azithromycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 12, MediName = "Aztreonam", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 13, MediName = "Bacitracin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 14, MediName = "Benzylpenicillin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 15, MediName = "Brivudin", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 16, MediName = "Capreomycin", MediType = 1 });
            // Names may contain slashes and parentheses, not just letters and spaces. Any code
            // that uses MediName as a key, file name or query text receives these characters
            // exactly as written here.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 17, MediName = "Casirivimab/Imdevimab (Ronapreve)", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 18, MediName = "Caspofungin", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 19, MediName = "Cefacetril", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 20, MediName = "Cefaclor", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 21, MediName = "Cefadroxil", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 22, MediName = "Cefalexin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 23, MediName = "Cefaloridin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 24, MediName = "Cefalotin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 25, MediName = "Cefamandol", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 26, MediName = "Cefapirin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 27, MediName = "Cefatrizin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 28, MediName = "Cefazedon", MediType = 1 });
            // The entries from Cefacetril to Cefuroxim form a long run of type 1 names that differ
            // only in a few letters. Because the match is on the whole string, a typo in one of
            // them would make that entry impossible to find by name, while its index would still
            // be valid.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 29, MediName = "Cefazolin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 30, MediName = "Cefbuperazon", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 31, MediName = "Cefcapen", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 32, MediName = "Cefdinir", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 33, MediName = "Cefditoren", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 34, MediName = "Cefepim", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 35, MediName = "Cefetamet", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 36, MediName = "Cefixim", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 37, MediName = "Cefmenoxim", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 38, MediName = "Cefmetazol", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 39, MediName = "Cefminox", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 40, MediName = "Cefodizim", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 41, MediName = "Cefonicid", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 42, MediName = "Cefoperazon", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 43, MediName = "Ceforanid", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 44, MediName = "Cefotaxim", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 45, MediName = "Cefotetan", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 46, MediName = "Cefotiam", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 47, MediName = "Cefoxitin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 48, MediName = "Cefpiramid", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 49, MediName = "Cefpodoxim", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 50, MediName = "Cefprozil", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 51, MediName = "Cefradin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 52, MediName = "Cefroxadin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 53, MediName = "Cefsulodin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 54, MediName = "Ceftarolinfosamil", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 55, MediName = "Ceftazidim", MediType = 1 });
            // Ceftazidim is 55 and "Ceftazidim and Avibactam" is 56. This is the same
            // base-plus-combination pair seen earlier, and exact name matching is what keeps them
            // apart.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 56, MediName = "Ceftazidim and Avibactam", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 57, MediName = "Cefteram", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 58, MediName = "Ceftezol", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 59, MediName = "Ceftibuten", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 60, MediName = "Ceftizoxim", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 61, MediName = "Ceftobiprolmedocaril", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 62, MediName = "Ceftolozan and betalactamase inhibitor", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 63, MediName = "Ceftriaxon", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 64, MediName = "Cefuroxim", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 65, MediName = "Chloramphenicol", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 66, MediName = "Cidofovir", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 67, MediName = "Ciprofloxacin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 68, MediName = "Clarithromycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 69, MediName = "Clindamycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 70, MediName = "Cloxacillin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 71, MediName = "Colistin", MediType = 1 });
            // The combination carries its own index, 72, while its two parts appear again on their
            // own later in the list, Sulfamethoxazol at 140 and Trimethoprim at 156. The three
            // indices are unrelated, so none can be derived from the others.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 72, MediName = "Cotrim (Sulfamethoxazol and Trimethoprim)", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 73, MediName = "Dalbavancin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 74, MediName = "Dapson", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 75, MediName = "Daptomycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 76, MediName = "Delafloxacin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 77, MediName = "Dicloxacillin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 78, MediName = "Doripenem", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 79, MediName = "Doxycyclin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 80, MediName = "Eravacyclin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 81, MediName = "Ertapenem", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 82, MediName = "Erythromycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 83, MediName = "Ethambutol", MediType = 1 });
            // From here to the end, the index still equals the previous one plus one, for example
            // Famciclovir is 84 and Flomoxef is 85. A check that MediIndex minus 2 equals the list
            // position should therefore hold for every entry.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 84, MediName = "Famciclovir", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 85, MediName = "Flomoxef", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 86, MediName = "Flucloxacillin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 87, MediName = "Fluconazol", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 88, MediName = "Flucytosin", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 89, MediName = "Foscarnet", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 90, MediName = "Fosfomycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 91, MediName = "Fusidic acid", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 92, MediName = "Ganciclovir", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 93, MediName = "Gatifloxacin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 94, MediName = "Gentamicin", MediType = 1 });
            // "Imipenem and Cilastatin" appears only in combined form, so unlike Amoxicillin or
            // Piperacillin there is no plain entry sharing its first word.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 95, MediName = "Imipenem and Cilastatin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 96, MediName = "Isavuconazol", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 97, MediName = "Isoniazid", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 98, MediName = "Itraconazol", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 99, MediName = "Kanamycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 100, MediName = "Ketoconazol", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 101, MediName = "Latamoxef", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 102, MediName = "Levofloxacin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 103, MediName = "Linezolid", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 104, MediName = "Loracarbef", MediType = 1 });
            // Meropenem (105) and "Meropenem and Vaborbactam" (106) share a leading word. Any
            // lookup by name that stops at the first partial match would always return 105.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 105, MediName = "Meropenem", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 106, MediName = "Meropenem and Vaborbactam", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 107, MediName = "Metronidazol", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 108, MediName = "Mezlocillin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 109, MediName = "Micafungin", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 110, MediName = "Miconazol", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 111, MediName = "Minocyclin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 112, MediName = "Molnupiravir (Lagevrio)", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 113, MediName = "Moxifloxacin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 114, MediName = "Nafcillin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 115, MediName = "Neomycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 116, MediName = "Nirmatrelvir/Ritonavir (Paxlovid)", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 117, MediName = "Nitrofurantoin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 118, MediName = "Norfloxacin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 119, MediName = "Ofloxacin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 120, MediName = "Oseltamivir", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 121, MediName = "Oxacillin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 122, MediName = "Peramivir", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 123, MediName = "Phenoxymethylpenicillin", MediType = 1 });
            // Piperacillin is 124, "Piperacillin and Tazobactam" is 125, and Tazobactam alone is
            // 146. The combination's index sits next to its first component, not its second,
            // because the order follows the full name.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 124, MediName = "Piperacillin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 125, MediName = "Piperacillin and Tazobactam", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 126, MediName = "Pivmecillinam", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 127, MediName = "Polymyxin B", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 128, MediName = "Posaconazol", MediType = 2 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 129, MediName = "Pyrazinamid", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 130, MediName = "Remdesivir (Veklury)", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 131, MediName = "Ribavirin", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 132, MediName = "Rifabutin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 133, MediName = "Rifampicin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 134, MediName = "Roxithromycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 135, MediName = "Sotrovimab (Xevudy)", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 136, MediName = "Sparfloxacin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 137, MediName = "Streptomycin", MediType = 1 });
            // Sulbactam alone gets index 138, even though it already appears as part of
            // "Ampicillin and Sulbactam" at 9. Its standalone entry sorts before Sulfadiazin
            // because "Sulb" comes before "Sulf".
            medicationStructs.Add(new MedicationStruct() { MediIndex = 138, MediName = "Sulbactam", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 139, MediName = "Sulfadiazin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 140, MediName = "Sulfamethoxazol", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 141, MediName = "Sulfamoxol", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 142, MediName = "Sulfaphenazol", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 143, MediName = "Sulfapyridin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 144, MediName = "Sulfathiazol", MediType = 1 });
            // Sultamicillin (145) is followed by Tazobactam (146). The prefix run "Sulfa…" ends
            // just before it, and the alphabetical order is kept even across these closely spelled
            // names.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 145, MediName = "Sultamicillin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 146, MediName = "Tazobactam", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 147, MediName = "Tedizolid", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 148, MediName = "Teicoplanin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 149, MediName = "Telavancin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 150, MediName = "Telithromycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 151, MediName = "Tetracyclin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 152, MediName = "Ticarcillin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 153, MediName = "Tigecyclin", MediType = 1 });
            // This name has two bracketed parts, so code that strips or parses a single trailing
            // parenthesis would cut it differently than names with only one.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 154, MediName = "Tixagevimab/Cilgavimab (AZD7442) (Evusheld)", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 155, MediName = "Tobramycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 156, MediName = "Trimethoprim", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 157, MediName = "Valaciclovir", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 158, MediName = "Valganciclovir", MediType = 3 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 159, MediName = "Vancomycin", MediType = 1 });
            medicationStructs.Add(new MedicationStruct() { MediIndex = 160, MediName = "Voriconazol", MediType = 2 });
            // Zanamivir is the final entry, so 161 is the highest index. With 2 as the lowest, the
            // total is 161 − 2 + 1 = 160 entries, and index 0, index 1 and anything above 161
            // match nothing.
            medicationStructs.Add(new MedicationStruct() { MediIndex = 161, MediName = "Zanamivir", MediType = 3 });

            // The list is returned without a sort or a duplicate check. Its order is exactly the
            // order of the Add calls above, and uniqueness of names and indices depends only on
            // how those calls are written.
            return medicationStructs;
        }
    }
}
