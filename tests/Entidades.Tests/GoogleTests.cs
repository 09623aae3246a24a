/*
 * Checks the Google geocoding and place methods of ApiAspNetUsers, all answered from the server's
 * address table. Reverse geocoding takes either a request object or a Position. Text suggestions
 * return place ids, and details by place id return the address with its coordinates. One test runs
 * under a culture whose decimal separator is a comma.
 */
using System.Globalization;
using System.Threading.Tasks;
using App3.Apis.SaudeApis.V1.AgendaFacil.Models;
using Apis.SaudeApis.V1.AgendaFacil;
using Xamarin.Forms.GoogleMaps;
using Xunit;

namespace Entidades.Tests
{
    /// <summary>
    /// The Google geocoding and places calls of ApiAspNetUsers, answered from the stub's address table.
    /// </summary>
    public class GoogleTests : AgendaFacilServer
    {
        readonly ApiAspNetUsers _api = new ApiAspNetUsers();

        [Fact]
        public async Task ReverseGeocodingReadsTheNearestAddressWhateverTheCulture()
        {
            var cultura = CultureInfo.CurrentCulture;
            // pt-BR writes decimals with a comma, so this checks that coordinates are sent and
            // read back independently of the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                var endereco = await _api.CoreObterDetalhesDaLatLngAsync(new MeGoogleObterDetalhesDaLatLng { Lat = -23.5506, Lng = -46.6334 });

                // Lat coming back as exactly -23.5506 shows the number survived the trip under
                // that culture.
                Assert.Equal(("ChIJ-se", "Praça da Sé", "100", "São Paulo", -23.5506), (endereco.PlaceId, endereco.Rua, endereco.Numero, endereco.Cidade, endereco.Lat));
                Assert.Equal("Praça da Sé, 100 - Sé, São Paulo - SP, 01001-000, Brasil", endereco.EnderecoFormatado);
                // The Position overload resolves a point to its nearest address in the same way.
                Assert.Equal("ChIJ-saude", (await _api.CoreObterDetalhesDaPositionAsync(new Position(-23.6201, -46.6396))).PlaceId);
            }
            finally
            {
                // Restored in finally so no later test on this thread inherits pt-BR.
                CultureInfo.CurrentCulture = cultura;
            }
        }

        [Fact]
        public async Task APointWithNoAddressNearbyGeocodesToNull()
        {
            // With no address near the point, the result is null rather than an exception.
            Assert.Null(await _api.CoreObterDetalhesDaLatLngAsync(new MeGoogleObterDetalhesDaLatLng { Lat = -22.9, Lng = -43.2 }));
        }

        [Fact]
        public async Task SuggestionsAreTheAddressesThatMatchTheInput()
        {
            // The lower-case input still matches the capitalised street name, so matching ignores
            // case.
            var sugestoes = await _api.CoreObterSugestoesAsync("voluntários da");

            Assert.Equal("ChIJ-santana", Assert.Single(sugestoes).PlaceId);
            // Input that matches no address gives an empty list.
            Assert.Empty(await _api.CoreObterSugestoesAsync("Avenida Paulista"));
        }

        [Fact]
        public async Task PlaceDetailsGiveTheAddressAndItsCoordinates()
        {
            var endereco = await _api.CoreObterDetalhesPorPlaceIdAsync("ChIJ-santana");

            Assert.Equal(("Rua Voluntários da Pátria", "2000", -23.503, -46.626), (endereco.Rua, endereco.Numero, endereco.Lat, endereco.Lng));
        }
    }
}
